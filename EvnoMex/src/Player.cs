using System.Collections.Generic;
using PBGame;

/// <summary>
/// The logged-in player over its saved PBPlayer.
/// </summary>
public class Player : IPlayer
{
	private PBPlayer playerDO;
	private ITimeManager timeManager;

	public PBPlayer PlayerDO
	{
		get { return playerDO; }
	}

	public IWalletManager Wallet { get; private set; }
	public IResourceManager Vault { get; private set; }
	public IMuseum Museum { get; private set; }

	public IDictionary<string, int> Inventory
	{
		get { return playerDO.Inventory ?? (playerDO.Inventory = new Dictionary<string, int>()); }
	}

	public IDictionary<string, string> Flags
	{
		get { return playerDO.Flags ?? (playerDO.Flags = new Dictionary<string, string>()); }
	}

	/// <summary>
	/// The player's last known leaderboard positions.
	/// </summary>
	public PBLeaderboard Leaderboard
	{
		get { return playerDO.Leaderboard ?? (playerDO.Leaderboard = new PBLeaderboard()); }
	}

	private IDictionary<string, PBGiftInfo> GiftsPerUser
	{
		get { return playerDO.GiftsPerUser ?? (playerDO.GiftsPerUser = new Dictionary<string, PBGiftInfo>()); }
	}

	private IDictionary<string, int> SocialRewardsDailyTrack
	{
		get { return playerDO.SocialRewardsDailyTrack ?? (playerDO.SocialRewardsDailyTrack = new Dictionary<string, int>()); }
	}

	public int NumGiftsSent
	{
		get { return playerDO.NumGiftsSent; }
		set { playerDO.NumGiftsSent = value; }
	}

	public int NumGiftsThankyouSent
	{
		get { return playerDO.NumGiftsThankyouSent; }
		set { playerDO.NumGiftsThankyouSent = value; }
	}

	public int NumGiftsAccepted
	{
		get { return playerDO.NumGiftsAccepted; }
		set { playerDO.NumGiftsAccepted = value; }
	}

	public int RequiredFilesCurrentPriority
	{
		get { return playerDO.RequiredFilesCurrentPriority; }
		set { playerDO.RequiredFilesCurrentPriority = value; }
	}

	/// <summary>
	/// Level holds the progress toward the next level as its fraction; CurrentLevel is the whole part.
	/// </summary>
	public float Level
	{
		get { return playerDO.Level; }
		set { playerDO.Level = value; }
	}

	public int CurrentLevel
	{
		get { return (int)playerDO.Level; }
	}

	public long ExtraXP
	{
		get { return playerDO.ExtraXP; }
		set { playerDO.ExtraXP = value; }
	}

	public int Workers
	{
		get { return playerDO.Workers; }
		set { playerDO.Workers = value; }
	}

	public bool AdsEnabled
	{
		get { return playerDO.AdsEnabled; }
		set { playerDO.AdsEnabled = value; }
	}

	/// <summary>
	/// What the player has paid in in-app purchases, in USD.
	/// </summary>
	public double TotalIAPPrice
	{
		get { return playerDO.TotalIAPUSD; }
	}

	public PBPopcorn Popcorn
	{
		get { return playerDO.Popcorn ?? (playerDO.Popcorn = new PBPopcorn()); }
	}

	public void SetProtoBufObject(PBPlayer pbPlayer)
	{
		playerDO = pbPlayer;
		if (playerDO.Wallet == null)
		{
			playerDO.Wallet = new Dictionary<string, PBWalletCurrency>();
		}
		if (playerDO.Resources == null)
		{
			playerDO.Resources = new Dictionary<string, PBResource>();
		}
		Wallet = new WalletManager(playerDO.Wallet);
		Vault = new ResourceManager(playerDO.Resources);
		Museum = new Museum(this);
	}

	public void SetTimeManager(ITimeManager timeManager)
	{
		this.timeManager = timeManager;
	}

	/// <summary>
	/// The dialogs shown are counted per day: when the time slept since the save reaches into a
	/// new day, the count starts again.
	/// </summary>
	public void CleanShownDialogs(float sleptTime)
	{
		System.DateTime saved = MinoVo.Util.UnixTimeStampToDateTime(playerDO.SaveTime);
		System.DateTime now = saved.AddSeconds(sleptTime);
		if (now.Date != saved.Date)
		{
			playerDO.DialogsShownToday = 0;
			if (playerDO.DialogsShown != null)
			{
				playerDO.DialogsShown.Clear();
			}
		}
	}

	/// <summary>
	/// Seconds since the last gift sent to the friend; a friend never gifted counts from 1970.
	/// </summary>
	public long GetTimeSinceLastGift(string friendUid)
	{
		PBGiftInfo info;
		long lastTime = GiftsPerUser.TryGetValue(friendUid, out info) ? info.Time : 0;
		return (long)timeManager.CurrentTimeStamp() - lastTime;
	}

	public void AddGiftSent(string friendUid)
	{
		PBGiftInfo info = GiftsPerUser[friendUid] = MinoVo.Util.GET<PBGiftInfo>(GiftsPerUser, friendUid);
		info.Amount++;
		info.Time = (long)timeManager.CurrentTimeStamp();
	}

	/// <summary>
	/// Credits a gift reward to the wallet and counts it toward the day's amount of that currency.
	/// </summary>
	public void AddSocialGiftReward(string currency, int amount)
	{
		Wallet.IncEarnedAmount(currency, amount);
		SocialRewardsDailyTrack[currency] = GetSocialAmountLastDay(currency) + amount;
	}

	public void ResetSocialGiftsReward()
	{
		SocialRewardsDailyTrack.Clear();
	}

	public int GetSocialAmountLastDay(string currency)
	{
		int amount;
		SocialRewardsDailyTrack.TryGetValue(currency, out amount);
		return amount;
	}

	public void AddIAPRecord(string iapUid, double priceUSD)
	{
		if (playerDO.IAPHistory == null)
		{
			playerDO.IAPHistory = new List<PBIAPRecord>();
		}
		playerDO.IAPHistory.Add(new PBIAPRecord { Uid = iapUid, PriceUSD = priceUSD, Timestamp = timeManager.CurrentTimeStamp() });
		playerDO.TotalIAPUSD += priceUSD;
		if (priceUSD > playerDO.MaxIAPUSD)
		{
			playerDO.MaxIAPUSD = priceUSD;
			playerDO.MaxIAPBought = iapUid;
		}
	}
}
