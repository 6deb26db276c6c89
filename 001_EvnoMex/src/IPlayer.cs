using System.Collections.Generic;
using PBGame;

public interface IPlayer
{
	PBPlayer PlayerDO { get; }
	IDictionary<string, int> Inventory { get; }
	IDictionary<string, string> Flags { get; }
	IWalletManager Wallet { get; }
	IResourceManager Vault { get; }
	int RequiredFilesCurrentPriority { get; }
	void SetTimeManager(ITimeManager timeManager);
	void CleanShownDialogs(float sleptTime);
}
