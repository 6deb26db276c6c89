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
}
