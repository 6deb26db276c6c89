/*
 * Drives the startup sequence behind a loading screen and reports progress to an ILoadingListener
 * found on listenerObject. Awake initialises analytics, ads and social services only when no
 * player exists yet. Start either finishes at once if a player is already loaded, or wires the
 * GeneralManager components, installs a new Config and starts login. When login completes, a
 * coroutine sets the player, initialises managers, social login, time and downloads, waits for the
 * promotion image, then reports completion and destroys this object.
 */
using System.Collections.Generic;
using UnityEngine;
using static MinoVo.Social;

public class Loading : MonoBehaviour
{
	private Config config;
	private RPCService server;
	private LoginManager loginManager;
	private GeneralManager generalManager;
	private IPlayer player;

	public GameObject listenerObject;
	public ILoadingListener listener;
	TimeManager timeManager;
	private AssetDownloadManager assetDownloadManager;
	private RemoteAssetLoader remoteAssetLoader;
	private HelpshiftHelper helpshiftHelper;

	void Awake()
	{
		UnityThreadHelper.EnsureHelper();

		// Both early returns skip the progress update, which would otherwise call a null listener.
		if (listenerObject == null)
		{
			Debug.LogError("Listener not set");
			return;
		}

		listener = listenerObject.GetComponent(typeof(ILoadingListener)) as ILoadingListener;

		if (listener == null)
		{
			Debug.LogError("ILoading Listener not found");
			return;
		}

		if (Singleton<GeneralManager>.Instance.Player == null)
		{
			Amplitude.Instance.init("YOUR_AMPLITUDE_API_KEY");

			MinoVo.Analytics.Init("YOUR_ANALYTICS_APP_ID");

			Debug.Log("Branch.IO key: " + BranchData.Instance.branchKey);
			MinoVo.Ads.Init("YOUR_ADS_APP_KEY", 0);

			MinoVo.Social.Platform.initialize("YOUR_TITLE_ID", "YOUR_SOCIAL_SECRET_KEY");
		}

		UpdateProgress(5, "LOADING_STEP_1");
	}

	void Start()
	{
        MinoVo.PermissionUtil.Init();

		// A player already exists when this scene is entered again, so loading is reported done
		// and the whole loading hierarchy is removed.
		if (Singleton<GeneralManager>.Instance.Player != null)
		{
			listener.LoadingComplete();
			Destroy(transform.parent.gameObject);
			return;
		}

		// Keeps the parent alive across scene loads while the login coroutine runs.
		DontDestroyOnLoad(transform.parent.gameObject);

		TimeProfiler.Reset();
		TimeProfiler.Begin("TotalLoading");
		
		CodeProfiler.Begin("LoadingStart");
		generalManager = Singleton<GeneralManager>.Instance;
		server = generalManager.GetComponent<RPCService>();
		timeManager = generalManager.GetComponent<TimeManager>();
		loginManager = generalManager.GetComponent<LoginManager>();
		loginManager.Server = server;
		loginManager.TimeManager = timeManager;

		remoteAssetLoader = generalManager.GetComponent<RemoteAssetLoader>();
		assetDownloadManager = generalManager.GetComponent<AssetDownloadManager>();
		assetDownloadManager.SetRemoteAssetLoader(remoteAssetLoader);

		remoteAssetLoader.SetAssetDownloadManager(assetDownloadManager);

		helpshiftHelper = generalManager.GetComponent<HelpshiftHelper>();
		
		config = new Config(remoteAssetLoader);
		ConfigProvider.SetConfig(config);

		generalManager.Config = config;
		CodeProfiler.Begin("Login");		
        Amplitude.Instance.setUserId(RPCService.GetUID());
		MinoVo.Analytics.SetUserId(RPCService.GetUID());
		// The coroutine is started from a lambda because the event handler itself cannot be an
		// iterator.
		loginManager.OnLoginCompleted += (player) => StartCoroutine(OnLoginCompleted(player));
		loginManager.OnLoginFailed += OnLoginFailed;

		loginManager.Login(config);
		CodeProfiler.End("LoadingStart");	
		UpdateProgress(10, "LOADING_STEP_2");
	}
	
	System.Collections.IEnumerator OnLoginCompleted(IPlayer loggedInPlayer)
	{
		UpdateProgress(20, "LOADING_STEP_3");
		CodeProfiler.End("Login");
		CodeProfiler.Begin("OnLoginCompleted");
		player = loggedInPlayer;

		generalManager.SetPlayer(player);

		generalManager.Config.PrepareRequiredFiles(player.RequiredFilesCurrentPriority);

		helpshiftHelper.Initialize();
		helpshiftHelper.SetPlayer(player);

		UpdateProgress(25, "LOADING_STEP_4");


		generalManager.Init();

		UpdateProgress(30, "LOADING_STEP_5");		

		MinoVo.Social.Inbox.init();

		// Soft logins run only for ids already linked to the user; a failure is only logged and
		// loading continues.
		Authorizer.LoginWithCustomID(RPCService.GetUID(), 
			(User user) => {
				if (!string.IsNullOrEmpty(user.facebookId))
				{
					Authorizer.SoftLoginWithFacebook(null, null);
				}
				if (!string.IsNullOrEmpty(user.googleId))
				{
					Authorizer.SoftLoginWithGoogle(
						() => {
							NotificationCenter.TriggerOnGooglePlayLogin();
						}, 
						null);
				}

				NotificationCenter.TriggerOnSocialUserLoaded();
            }, 
        	(Error error) => { Debug.LogError(error.description); }, 
			true);
		
		timeManager.Init();
		
		MinoVo.Util.SetTimeManager(timeManager);
		
		assetDownloadManager.StartDowloadProcess();
		generalManager.RemoveComponent<LoginManager>();
		generalManager.SocialManager.Init();
		
		// Loading is not reported complete until the predownload yields back.
		yield return PromotionModalController.PredownloadImage(this);

		TimeProfiler.Begin("LoadingWorld");

		listener.LoadingComplete();
		// Destroys only this object; Unity defers destruction to the end of the frame, so the
		// steps below still run.
		Destroy(gameObject);

		WorldmapControls.startMode = WorldmapControls.StartMode.ArchipelagoView;

		Tutorial.Init();
		
		UpdateProgress(35, "LOADING_STEP_6");
		
		CodeProfiler.End("OnLoginCompleted");
		yield return null;
	}

	void OnLoginFailed()
	{
	}

	/// <summary>
	/// Converts a percentage to the listener's 0 to 1 range, so 25 becomes 0.25; the step key is
	/// not forwarded.
	/// </summary>
	void UpdateProgress(int progress, string loadingStep="")
	{
		listener.UpdateProgress(progress / 100f, string.Empty);
	}

}
