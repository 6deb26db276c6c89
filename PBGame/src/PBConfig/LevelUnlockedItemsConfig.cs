using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Keyed by player level: the items that level unlocks.
	/// </summary>
	[ProtoContract]
	public class LevelUnlockedItemsConfig : PBConfig
	{
		[ProtoMember(1)] public IList<string> Items { get; set; }
	}
}
