using PBGame;

/// <summary>
/// The player's daily snap: available from the config's player level while the saved snap runs,
/// until its end time.
/// </summary>
public class DailySnapManager
{
	private IPlayer player;
	private ITimeManager timeManager;
	private PBConfig.DailySnapConfig config;

	public DailySnapManager(IConfig config, IPlayer player, ITimeManager timeManager)
	{
		this.player = player;
		this.timeManager = timeManager;
		this.config = config.Get<PBConfig.DailySnapConfig>()["DailySnap"] as PBConfig.DailySnapConfig;
	}

	public PBDailySnap DailySnap
	{
		get { return player.PlayerDO.DailySnap; }
	}

	public bool isAvailable
	{
		get { return config != null && player.CurrentLevel >= config.PlayerLevel && DailySnap != null && !DailySnap.Ended && timeLeft > 0; }
	}

	/// <summary>
	/// Seconds until the saved snap ends; 0 when there is none or it is over.
	/// </summary>
	public float timeLeft
	{
		get { return DailySnap == null ? 0f : (float)System.Math.Max(0, DailySnap.EndTime - timeManager.CurrentTimeStamp()); }
	}
}
