/*
 * Interface over the player: the PBPlayer save record, inventory, flags, wallet, vault, museum and
 * leaderboard, plus counters for gifts, workers, level, XP and IAP spending, and gift timing per
 * friend. HelpshiftHelper, IslandManager, LocalNotificationManager and LuaManager all read
 * PlayerDO directly.
 */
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
	PBLeaderboard Leaderboard { get; }
	int NumGiftsSent { get; set; }
	int NumGiftsThankyouSent { get; set; }
	int NumGiftsAccepted { get; set; }
	int RequiredFilesCurrentPriority { get; set; }
	int CurrentLevel { get; }
	float Level { get; set; }
	long ExtraXP { get; set; }
	int Workers { get; set; }
	bool AdsEnabled { get; set; }
	double TotalIAPPrice { get; }
	PBPopcorn Popcorn { get; }
	void SetTimeManager(ITimeManager timeManager);
	void CleanShownDialogs(float sleptTime);
	long GetTimeSinceLastGift(string friendUid);
	void AddGiftSent(string friendUid);
	void AddSocialGiftReward(string currency, int amount);
	void ResetSocialGiftsReward();
	int GetSocialAmountLastDay(string currency);
	void AddIAPRecord(string iapUid, double priceUSD);
}
