using System.Collections.Generic;
using PBGame;

public interface IPlayer
{
	PBPlayer PlayerDO { get; }
	IDictionary<string, int> Inventory { get; }
}
