using System.Collections.Generic;
using PBGame;

public interface IPlayer
{
	PBPlayer PlayerDO { get; }
	IDictionary<string, int> Inventory { get; }
	IDictionary<string, string> Flags { get; }
	IWalletManager Wallet { get; }
	IResourceManager Vault { get; }
	IMuseum Museum { get; }
	int RequiredFilesCurrentPriority { get; set; }
	int CurrentLevel { get; }
	float Level { get; set; }
	long ExtraXP { get; set; }
	int Workers { get; set; }
	void SetTimeManager(ITimeManager timeManager);
	void CleanShownDialogs(float sleptTime);
}
