using UnityEngine;

/// <summary>
/// Lives on the object that holds the game's service components (RPCService, TimeManager,
/// LoginManager, RemoteAssetLoader, AssetDownloadManager, HelpshiftHelper). Init creates the
/// managers and hands each what it requires.
/// </summary>
public class GeneralManager : Singleton<GeneralManager>
{
	private GameSettings gameSettings;

	public IPlayer Player { get; private set; }
	public Config Config { get; set; }
	public ILocalizationManager LocalizationManager { get; private set; }
	public IslandManager IslandManager { get; private set; }
	public SocialManager SocialManager { get; private set; }
	public MusicManager MusicManager { get; private set; }

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public TimeManager TimeManager
	{
		get { return GetComponent<TimeManager>(); }
	}

	public GameSettings GameSettings
	{
		get
		{
			if (gameSettings == null)
			{
				gameSettings = new GameSettings();
			}
			return gameSettings;
		}
	}

	public void SetPlayer(IPlayer player)
	{
		Player = player;
	}

	public void InitLocalizationManager()
	{
		LocalizationManager localizationManager = new LocalizationManager();
		localizationManager.SetConfig(Config);
		LocalizationManager = localizationManager;
	}

	public void Init()
	{
		IslandManager = new IslandManager(Player);
		SocialManager = new SocialManager();
		MusicManager = gameObject.AddComponent<MusicManager>();
		MusicManager.SetConfig(Config.Get<PBConfig.MusicConfig>() as System.Collections.Generic.Dictionary<string, PBConfig.MusicConfig>);
	}

	public void RemoveComponent<T>() where T : Component
	{
		T component = GetComponent<T>();
		if (component != null)
		{
			Destroy(component);
		}
	}

	/// <summary>
	/// Drops the running game and loads the loading scene again, which logs in anew.
	/// </summary>
	public static void Restart()
	{
		Destroy(Instance.gameObject);
		Application.LoadLevel(0);
	}
}
