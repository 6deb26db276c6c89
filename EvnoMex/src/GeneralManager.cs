using System.Collections;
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
	public LockManager LockManager { get; private set; }
	public PlayerManager PlayerManager { get; private set; }
	public IBuildingManager BuildingManager { get; private set; }
	public CollectionManager CollectionManager { get; private set; }
	public ItemRewardManager ItemRewardManager { get; private set; }
	public LuaManager LuaManager { get; private set; }
	public PlayerObjectivesManager PlayerObjectivesManager { get; private set; }
	public SocialGiftManager SocialGiftManager { get; private set; }
	public IAPManager IAPManager { get; private set; }
	public TakeMeThere TakeMeThere { get; private set; }
	public LocalNotificationManager LocalNotificationManager { get; private set; }
	public AchievementManager AchievementManager { get; private set; }
	public QuestManager QuestManager { get; private set; }
	public TicketManager TicketManager { get; private set; }
	public FerrisWheelManager FerrisWheelManager { get; private set; }
	public DailySnapManager DailySnapManager { get; private set; }
	public PopcornManager PopcornManager { get; private set; }
	public ModalQueue ModalQueue { get; private set; }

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

	/// <summary>
	/// The player manager lives on a child object, so that on teardown it is destroyed while this
	/// object, which it reads in OnDestroy, is still alive. The first pass over the locks starts
	/// here, once the lock manager has all it reads.
	/// </summary>
	public void Init()
	{
		IslandManager = new IslandManager(Player);
		SocialManager = new SocialManager();
		MusicManager = gameObject.AddComponent<MusicManager>();
		MusicManager.SetConfig(Config.Get<PBConfig.MusicConfig>() as System.Collections.Generic.Dictionary<string, PBConfig.MusicConfig>);

		CollectionManager = new CollectionManager(Player);
		CollectionManager.SetConfig(Config);
		ItemRewardManager = new ItemRewardManager(Config);
		BuildingManager = new BuildingManager(Config, Player);
		LuaManager = new LuaManager();
		LuaManager.SetPlayer(Player);
		TakeMeThere = new TakeMeThere();
		LocalNotificationManager = new LocalNotificationManager(Player);

		LockManager lockManager = new LockManager(Config);
		lockManager.SetMuseum(Player.Museum);
		lockManager.SetPlayer(Player);
		lockManager.SetCollection(CollectionManager);
		lockManager.SetBuildingManager(BuildingManager);
		lockManager.SetLuaManager(LuaManager);
		lockManager.Init();
		LockManager = lockManager;
		LockManager.OnIslandUnlocked += IslandManager.UnlockIsland;

		GameObject playerManagerObject = new GameObject("PlayerManager");
		playerManagerObject.transform.SetParent(transform);
		PlayerManager = playerManagerObject.AddComponent<PlayerManager>();
		PlayerManager.SetConfig(Config);
		PlayerManager.SetPlayer(Player);
		PlayerManager.SetLockManager(LockManager);
		PlayerManager.SetBankManager(new BankManager(Config, Player));
		PlayerManager.SetRPCService(GetComponent<RPCService>());

		PlayerObjectivesManager = new PlayerObjectivesManager(Player);
		SocialGiftManager = new SocialGiftManager(Config, Player, TimeManager, PlayerObjectivesManager);
		NotificationCenter.OnSocialUserLoaded += SocialGiftManager.Init;
		IAPManager = new IAPManager(Config, Player, Player.Wallet, Player.Vault, GetComponent<RPCService>(), PlayerObjectivesManager, PlayerManager);
		AchievementManager = new AchievementManager(Player);
		QuestManager = new QuestManager(Config, Player);
		TicketManager = new TicketManager(Player);
		FerrisWheelManager = new FerrisWheelManager(Player, TimeManager);
		DailySnapManager = new DailySnapManager(Config, Player, TimeManager);
		PopcornManager = new PopcornManager(Config, Player, TimeManager);
		ModalQueue = new ModalQueue();
		NotificationCenter.OnMuseumValueIncreased += Player.Museum.AddValue;

		StartCoroutine(LockManager.EvaluateAllLocksRoutine());
	}

	/// <summary>
	/// The gift manager loads the inbox once the social user is loaded, and the museum takes the museum
	/// value announced. The store's, the social, the window and the museum value events are static, so
	/// this game's managers leave them when it is dropped.
	/// </summary>
	void OnDestroy()
	{
		if (SocialGiftManager != null)
		{
			NotificationCenter.OnSocialUserLoaded -= SocialGiftManager.Init;
			NotificationCenter.OnMuseumValueIncreased -= Player.Museum.AddValue;
			NotificationCenter.OnPlayerLevelUp -= LockManager.OnPlayerLevelUp;
			IAPManager.Reset();
			ModalQueue.Reset();
		}
	}

	/// <summary>
	/// A scene loaded once the player is logged in is the world: its context menu manager and each
	/// building get the managers they require, and each building its saved data (an empty plot's when
	/// the save has none). The buildings take the museum time gathered so far, slept time included, in
	/// their first Update; from then on museum time is handed out frame by frame.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		BuildingState[] buildingStates = FindObjectsOfType<BuildingState>();
		if (Player == null)
		{
			return;
		}
		IDialogModalManager dialogModalManager = null;
		foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
		{
			if (behaviour is IDialogModalManager)
			{
				dialogModalManager = (IDialogModalManager)behaviour;
			}
		}
		ContextMenuManager contextMenuManager = FindObjectOfType<ContextMenuManager>();
		if (contextMenuManager != null)
		{
			contextMenuManager.SetDialogModalManager(dialogModalManager);
		}
		foreach (BuildingState buildingState in buildingStates)
		{
			buildingState.SetConfig(Config);
			buildingState.SetMuseum(Player.Museum);
			buildingState.SetPlayer(Player);
			buildingState.SetPlayerManager(PlayerManager);
			buildingState.SetTimeManager(TimeManager);
			buildingState.SetLockManager(LockManager);
			buildingState.SetBuildingManager(BuildingManager);
			buildingState.SetContextMenuManager(contextMenuManager);
			buildingState.SetDialogModalManager(dialogModalManager);
			buildingState.SetLocalizationManager(LocalizationManager);
			if (buildingState is IRPCServiceRequired)
			{
				((IRPCServiceRequired)buildingState).SetRPCService(GetComponent<RPCService>());
			}
			buildingState.SetBuildingDO(BuildingManager.GetBuildingDO(buildingState));
			buildingState.Init();
		}
		StartCoroutine(AfterWorldFirstUpdate());
	}

	/// <summary>
	/// Once the world's objects have started, the museum time gathered so far is consumed and the
	/// locks are evaluated again, so the world's listeners hear that all locks are evaluated.
	/// </summary>
	private IEnumerator AfterWorldFirstUpdate()
	{
		yield return null;
		TimeManager.ConsumeMuseumTime();
		yield return StartCoroutine(LockManager.EvaluateAllLocksRoutine());
	}

	public void RemoveComponent<T>() where T : Component
	{
		T component = GetComponent<T>();
		if (component != null)
		{
			Destroy(component);
		}
	}

	public void LoadWorldmap()
	{
		Application.LoadLevel("World");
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
