/// <summary>
/// The popcorn event, a timed gem-collecting event: available from the config's player level while
/// the player's saved event is active, until its end time.
/// </summary>
public class PopcornManager
{
	public delegate void PopcornEvent();
	public static event PopcornEvent OnEventStarted;
	public static event PopcornEvent OnEventEnded;

	private IPlayer player;
	private ITimeManager timeManager;
	private PBConfig.PopcornConfig config;

	public PopcornManager(IConfig config, IPlayer player, ITimeManager timeManager)
	{
		this.player = player;
		this.timeManager = timeManager;
		this.config = config.Get<PBConfig.PopcornConfig>()["Popcorn"] as PBConfig.PopcornConfig;
	}

	public bool isAvailable
	{
		get { return config != null && player.CurrentLevel >= config.PlayerLevel && player.Popcorn.IsActive && !player.Popcorn.Ended && timeLeft > 0; }
	}

	/// <summary>
	/// Seconds until the event ends; 0 once it is over.
	/// </summary>
	public float timeLeft
	{
		get { return (float)System.Math.Max(0, player.Popcorn.EndTime - timeManager.CurrentTimeStamp()); }
	}
}
