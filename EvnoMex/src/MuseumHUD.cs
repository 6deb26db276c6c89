/*
 * Drives the main in-game HUD: resource, level and picture counters, the XP bar, social and
 * leaderboard buttons, quest list, achievement ribbon and icon, and timed event buttons. Awake
 * subscribes to map, placement and notification events and builds the quest modal, Init then
 * receives the player and manager objects, and Start needs them to subscribe to collection
 * changes, draw the first values and start the achievement poll. The whole HUD is shown only in
 * island view; a counter advanced in Update hides it after secondsToHide seconds without activity,
 * and map touches, pans, context menus and data changes show or hide it. Coroutines poll
 * achievements, the social predicate and the daily snap animation, and OnDestroy removes the
 * static event handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using System.Collections.Generic;

public class MuseumHUD : MonoBehaviour
{
	/// <summary>
	/// Seconds between achievement checks while the claim animation is visible;
	/// ShowAchievementClaimAnim switches to this value.
	/// </summary>
	private const int ACHIEVEMENT_LONG_COOLDOWN = 10;
	/// <summary>
	/// Seconds between achievement checks otherwise; ActivateHUD and HideAchievementClaimAnim
	/// switch back to this value.
	/// </summary>
	private const int ACHIEVEMENT_SHORT_COOLDOWN = 2;

	public MuseumHUDTickersController hudTickersController;

	public Text playerLevelText;
	public Text ticketsText;
	public Text resourceStoneText;
	public Text resourceIceText;
	public Text resourceClayText;
	public Text captainPicsText;
	public Text dailySnapTimerText;
	public Text popcornTimerText;
	public Image playerXPBar;
	public LeftSlicedProgressBar regularCurrencyProgress;
	public GameObject mainHud;
	public GameObject decoHud;
	public GameObject debugButton;
	public GameObject socialButton;
	public GameObject leaderboardButton;
	public GameObject googlePlayAchievementsButton;
	public GameObject mapButton;
	public GameObject socialSubMenu;
	public GameObject inboxButton;
	public GameObject socialExclamationIcon;
	public GameObject leaderboardExclamationIcon;
	public GameObject dailySnapButton;
	public GameObject popcornButton;
	public InfoBubblesController infoBubblesController;

	public GameObject rootHUD;
	public GameObject achievementIconAnim;
	public AchievementHUDRibbon achievementRibbon;
	public GameObject achievementsGroup;
	public GameObject questsGroup;
	public GameObject questList;
	public GameObject questButton;
	public QuestListController questListController;
	public GameObject questModalPrefab;
	public QuestRibbon questRibbon;
	public Button gotoBankButton;

	[HideInInspector]
	public bool forceHidden;
	public Animator dailySnapAnimator;

	/// <summary>
	/// Seconds without activity before Update hides the HUD; with the default 20, the HUD hides 20
	/// seconds after the last ActivateHUD or pan end.
	/// </summary>
	public float secondsToHide = 20f;

	private IPlayer player;
	private IWalletManager walletManager;
	private IResourceManager vaultManager;
	private IDialogModalManager dialogModalManager;
	private IPlayerManager playerManager;

	private WorldmapControls cameraControls;

	private AchievementManager achievementManager;

	/// <summary>
	/// Starts true; set false by OnMapClicked and OnArchipelagoView and true by OnIslandView, and
	/// most show and hide paths return early when it is false.
	/// </summary>
	private bool isInIslandView = true;
	/// <summary>
	/// Handle of the running daily snap loop, kept so OnIslandView and OnDailySnapStarted can stop
	/// it before starting another and two loops never drive the animator at once.
	/// </summary>
	private Coroutine dailySnapButtonAnim;
	/// <summary>
	/// Collected once in Awake by tag, so only objects found at that moment are toggled by
	/// placement mode.
	/// </summary>
	private GameObject[] hideInPlacementMode;

	/// <summary>
	/// Seconds since the HUD was last activated or reset; compared against secondsToHide each
	/// frame.
	/// </summary>
	private float counter;
	/// <summary>
	/// Whole seconds CheckAchievements waits per cycle; it holds the default 0 until first set, so
	/// the first check happens almost at once.
	/// </summary>
	private int achievementIconCooldown;
	/// <summary>
	/// True from ShowAchievementRibbon until the ribbon reports its animation ended; while true a
	/// map pan does not hide the HUD.
	/// </summary>
	private bool showingAchievementRibbon = false;

	private GameObject questModal;
	private QuestController questController;
	private QuestManager questManager;
	private ICollectionManager collectionManager;
	private ILocalizationManager localizationManager;
	private TakeMeThere takeMeThere;
	
	/// <summary>
	/// Must run after Awake, because it uses questController created there, and before Start, which
	/// reads player, collectionManager and localizationManager set here.
	/// </summary>
	public void Init(IPlayer player, IMuseum museum, IPlayerManager playerManager, AchievementManager achievementManager, QuestManager questManager, TakeMeThere takeMeThere, IDialogModalManager dialogModalManager, ICollectionManager collectionManager, ILocalizationManager localizationManager, TicketManager ticketManager)
	{
		this.player = player;
		walletManager = player.Wallet;
		vaultManager = player.Vault;
		this.takeMeThere = takeMeThere;

		// These static events call UpdateHUD, which redraws every counter and also activates the
		// HUD.
		WalletManager.OnWalletChanged += UpdateHUD;
		ResourceManager.OnVaultChanged += UpdateHUD;
		MuseumValueManager.OnMuseumValueChanged += UpdateHUD;

		this.playerManager = playerManager;
		this.questManager = questManager;
		this.collectionManager = collectionManager;
		this.localizationManager = localizationManager;

		hudTickersController.Init(museum, walletManager, ticketManager);

		this.achievementManager = achievementManager;
		// Achievement completion is a static event while the claimed-reward event belongs to the
		// given manager instance; OnDestroy removes both.
		AchievementManager.OnObjectiveCompleted += OnAchievementObjectiveCompleted;
		this.achievementManager.OnAchievementClaimedReward += OnAchievementClaimedReward;
		achievementRibbon.OnAnimationEnded += OnAchievementRibbonAnimationEnded;
		achievementRibbon.SetAchievementManager(achievementManager);

		this.dialogModalManager = dialogModalManager;

		questController.Init(questManager, takeMeThere);

		questListController.Init(questController, questManager);
		questListController.OnCloseList += OnQuestCloseButtonClicked;

		questRibbon.Init(questManager);

		infoBubblesController.Init(dialogModalManager);
	}

	void Awake()
	{
		// Registers this HUD with the map controls if any exist in the scene; OnMapClicked later
		// calls cameraControls without this null check.
		cameraControls = FindObjectOfType(typeof(WorldmapControls)) as WorldmapControls;
		if(cameraControls != null)
		{
			cameraControls.SetHUD(this);
		}

		NotificationCenter.OnPlacementMode += OnPlacementMode;
		NotificationCenter.OnPlacementModeCanceled += OnPlacementModeCanceled;
		NotificationCenter.OnInboxItemsUpdated += OnInboxItemsUpdated;
		NotificationCenter.OnLeaderboardsLoaded += OnLeaderboardsLoaded;
		PlayerManager.OnPlayerXPChanged += OnPlayerXPChanged;

		// FindGameObjectsWithTag returns only active objects, so anything inactive at this point
		// stays out of placement-mode toggling.
		hideInPlacementMode = GameObject.FindGameObjectsWithTag("HideOnPlacementMode");

		WorldmapControls.OnAchipelagoView += OnArchipelagoView;
		WorldmapControls.OnIslandView += OnIslandView;
		WorldmapControls.OnWorldmapTouch += OnWorldmapTouch;
		WorldmapControls.OnWorldmapPanBegan += OnWorldmapPanBegan;
		WorldmapControls.OnWorldmapPanEnded += OnWorldmapPanEnded;
		WorldmapControls.OnWorldmapZoom += OnWorldmapZoom;

		ContextMenuManager.OnContextMenuOpened += OnContextMenuOpened;

		InfoBubblesController.OnInfoBubbleActivated += OnInfoBubbleActivated;
		BuildingCollect.OnCollectFailed += ShowBankButton;

		// The modal is placed under questsGroup as first sibling so it renders behind that group's
		// other UI children, and starts inactive.
		questModal = Instantiate(questModalPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		questModal.transform.SetParent(questsGroup.transform, false);
		questModal.transform.SetAsFirstSibling();
		questModal.SetActive(false);

		questController = questModal.GetComponent<QuestController>();

		// A null callback means the quest ribbon is not shown after this initial hide.
		questListController.Hide(null);

		googlePlayAchievementsButton.SetActive(false);
	}

	void Start()
	{
		// Subscribed here rather than in Awake because collectionManager only exists after Init.
		collectionManager.OnAvailableSlotsChanged += UpdateHUD;
		UpdateHUD();

		StartCoroutine(CheckAchievements());
		ShowQuestList();

		// Social buttons start hidden and are shown by OnSocialUserLoaded either now, if the local
		// user already exists, or once the loaded notification arrives.
		socialButton.SetActive(false);
		leaderboardButton.SetActive(false);

		if (MinoVo.Social.localUser == null)
		{
			NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		}
		else
		{
			OnSocialUserLoaded();
		}

		NotificationCenter.OnGooglePlayLogin += OnGooglePlayLogin;
		NotificationCenter.OnGooglePlayLogout += OnGooglePlayLogout;

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			googlePlayAchievementsButton.SetActive(true);
		}

		NotificationCenter.OnDailySnapStarted += OnDailySnapStarted;
		NotificationCenter.OnDailySnapEnded += OnDailySnapEnded;

		if (Singleton<GeneralManager>.Instance.DailySnapManager.isAvailable)
		{
			dailySnapButton.SetActive(true);
		}
		else
		{
			dailySnapButton.SetActive(false);
		}

		popcornButton.SetActive(Singleton<GeneralManager>.Instance.PopcornManager.isAvailable);

		PopcornManager.OnEventStarted += OnPopcornEventStarted;
		PopcornManager.OnEventEnded += OnPopcornEventEnded;

		GeneralManager generalManager = Singleton<GeneralManager>.Instance;
		// The config lookup may yield null, which the predicate check below guards against.
		PBConfig.AdsConfig adsConfig = generalManager.Config.Get<PBConfig.AdsConfig>()["Ads"] as PBConfig.AdsConfig;

		// Ads are only ever switched on here: a player with ads off gets them on if the config
		// exists, total in-app spending is zero or less and the Lua predicate passes, or if the
		// first popcorn event has started.
		if (!player.AdsEnabled)
		{
			if (adsConfig != null && player.TotalIAPPrice <= 0 && generalManager.LuaManager.CachedEvaluateExpression(adsConfig.Predicate))
			{
				player.AdsEnabled = true;
			}

			if (player.Popcorn.FirstEventStarted)
			{
				player.AdsEnabled = true;
			}
		}

		socialExclamationIcon.SetActive(Singleton<GeneralManager>.Instance.SocialManager.HasFriendRequest());
		leaderboardExclamationIcon.SetActive(false);

		MinoVo.Social.Inbox.OnNewFriendRequests += OnNewFriendRequests;
	}

	public void HideHud()
	{
		// Resetting the counter makes Update call this again only after another secondsToHide
		// seconds, not every frame.
		counter = 0;

		// Outside island view the HUD is already hidden by the map view handlers, so nothing is
		// done.
		if (isInIslandView)
		{
			ResetDailySnapButton();
			rootHUD.SetActive(false);
		}
	}

	private void Update()
	{
		counter += Time.deltaTime;

		if (counter > secondsToHide)
		{
			HideHud();
		}

		// activate HUD when flying resource animation is about to start
		if (HUDFlyingResourceManager.IsAnimating() && isInIslandView && !forceHidden)
		{
			rootHUD.SetActive(true);
		}

		DailySnapManager dailySnapManager = Singleton<GeneralManager>.Instance.DailySnapManager;

		// Timers are rewritten every frame only while time is left; at zero or below the last
		// written text stays on screen.
		if (dailySnapTimerText != null && dailySnapButton.activeSelf && dailySnapManager.timeLeft > 0)
		{
			dailySnapTimerText.text = MinoVo.Util.SecondsToStringFormat(dailySnapManager.timeLeft, MinoVo.TimeStringFormatType.ALL, 3);
		}

		PopcornManager popcornManager = Singleton<GeneralManager>.Instance.PopcornManager;

		if (popcornTimerText != null && popcornButton.activeSelf && popcornManager.timeLeft > 0)
		{
			popcornTimerText.text = MinoVo.Util.SecondsToStringFormat(popcornManager.timeLeft, MinoVo.TimeStringFormatType.ALL, 3);
		}
	}

	private void OnSocialUserLoaded()
	{
		// If the button should not show yet, CheckSocialHudPredicate keeps asking every 2 seconds.
		bool shouldShowSocialButton = Singleton<GeneralManager>.Instance.SocialManager.ShouldShowSocialButton();
		if (shouldShowSocialButton)
		{
			socialButton.SetActive(true);
			leaderboardButton.SetActive(true);
			Singleton<GeneralManager>.Instance.SocialManager.LoadLeaderboards();
		}
		else
		{
			StartCoroutine(CheckSocialHudPredicate());
		}
	}

	private void OnGooglePlayLogin()
	{
		googlePlayAchievementsButton.SetActive(true);
	}

	private void OnGooglePlayLogout()
	{
		googlePlayAchievementsButton.SetActive(false);
	}

	/// <summary>
	/// Redraws all counters from the managers and then calls ActivateHUD, so every wallet, vault,
	/// museum value, inbox or slot change also brings the HUD back and restarts the hide timer.
	/// </summary>
	private void UpdateHUD()
	{
		hudTickersController.SetTickersDirty();

		playerXPBar.fillAmount = playerManager.XPProgress();
		// The "#,##0" format groups thousands, so 1234567 prints as 1,234,567 with the current
		// culture's separator.
		playerLevelText.text = player.CurrentLevel.ToString("#,##0");

		// Get total resource amount
		long stone = vaultManager.GetAmount(ResourceManager.RESOURCE_STONE);
		long ice = vaultManager.GetAmount(ResourceManager.RESOURCE_ICE);
		long clay = vaultManager.GetAmount(ResourceManager.RESOURCE_CLAY);

		resourceStoneText.text = stone.ToString("#,##0");
		resourceIceText.text = ice.ToString("#,##0");
		resourceClayText.text = clay.ToString("#,##0");

		int currentCaptPics = collectionManager.TotalPictures();
		int totalPics = collectionManager.TotalAvailableSlots();

		// Produces text such as "12 / 40  " followed by the localized label, with two spaces
		// before the label.
		captainPicsText.text = string.Format("{0} / {1}  {2}", currentCaptPics, totalPics, localizationManager.getLocalizedText("WORLDHUD_PICS"));

		regularCurrencyProgress.progress = playerManager.GetRegularCurrencyCapacityPercentage();

		ActivateHUD();
	}

	/// <summary>
	/// Switching to the archipelago hides the whole HUD and the map button; OnIslandView later
	/// brings the HUD back.
	/// </summary>
	public void OnMapClicked()
	{
		cameraControls.ChangeToArchipelagoView();
		isInIslandView = false;
		SetMapButtonState(false);

		ResetDailySnapButton();
		rootHUD.SetActive(false);
	}

	public void SetMapButtonState(bool state)
	{
		mapButton.SetActive(state);
	}

	public void OnLevelButtonClicked()
	{

	}

	public void OnTicketsButtonClicked()
	{
		// Adds one earned "tickets" unit to the wallet, which raises OnWalletChanged and so
		// redraws the HUD.
		walletManager.IncEarnedAmount("tickets", 1);
	}

	public void OnCoinsButtonClicked()
	{
		// Adds 10000 earned "regular" currency the same way.
		walletManager.IncEarnedAmount("regular", 10000);
	}

	public void OnPremiumButtonClicked()
	{
		dialogModalManager.ShowPremiumIAPModal("HUD");
	}

	public void OnMuseumValueButtonClicked()
	{

	}

	public void OnSettingsButtonClicked()
	{
	}

	public void OnEverythingElseButtonClicked()
	{
		dialogModalManager.ShowSettingsModal();
	}

	public void OnGooglePlayAchievementsButtonClicked()
	{
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
	}

	public void OnDebugButtonClicked()
	{
		dialogModalManager.ShowDebugMapModal();
	}

	public void OnLevelSelectionClicked(string exhibitUid)
	{
		dialogModalManager.ShowLevelSelectionModal(exhibitUid, string.Empty);
	}

	public void OnMarketButtonClicked()
	{
		dialogModalManager.ShowMarketModal();
	}

	/// <summary>
	/// The static events would otherwise keep calling into this destroyed component, so each
	/// handler is removed here.
	/// </summary>
	public void OnDestroy()
	{
		WalletManager.OnWalletChanged -= UpdateHUD;
		ResourceManager.OnVaultChanged -= UpdateHUD;

		NotificationCenter.OnPlacementMode -= OnPlacementMode;
		NotificationCenter.OnPlacementModeCanceled -= OnPlacementModeCanceled;
		NotificationCenter.OnInboxItemsUpdated -= OnInboxItemsUpdated;
		PlayerManager.OnPlayerXPChanged -= OnPlayerXPChanged;

		WorldmapControls.OnAchipelagoView -= OnArchipelagoView;
		WorldmapControls.OnIslandView -= OnIslandView;
		WorldmapControls.OnWorldmapTouch -= OnWorldmapTouch;
		WorldmapControls.OnWorldmapPanBegan -= OnWorldmapPanBegan;
		WorldmapControls.OnWorldmapPanEnded -= OnWorldmapPanEnded;
		WorldmapControls.OnWorldmapZoom -= OnWorldmapZoom;

		ContextMenuManager.OnContextMenuOpened -= OnContextMenuOpened;

		MuseumValueManager.OnMuseumValueChanged -= UpdateHUD;

		InfoBubblesController.OnInfoBubbleActivated -= OnInfoBubbleActivated;

		AchievementManager.OnObjectiveCompleted -= OnAchievementObjectiveCompleted;
		this.achievementManager.OnAchievementClaimedReward -= OnAchievementClaimedReward;
		achievementRibbon.OnAnimationEnded -= OnAchievementRibbonAnimationEnded;

		collectionManager.OnAvailableSlotsChanged -= UpdateHUD;

		BuildingCollect.OnCollectFailed -= ShowBankButton;

		questModalPrefab = null;
		questModal = null;
		questList = null;
		questListController = null;
		gotoBankButton = null;
		rootHUD = null;

		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;

		NotificationCenter.OnGooglePlayLogin -= OnGooglePlayLogin;
		NotificationCenter.OnGooglePlayLogout -= OnGooglePlayLogout;

		NotificationCenter.OnDailySnapStarted -= OnDailySnapStarted;
		NotificationCenter.OnDailySnapEnded -= OnDailySnapEnded;

		MinoVo.Social.Inbox.OnNewFriendRequests -= OnNewFriendRequests;

		NotificationCenter.OnLeaderboardsLoaded -= OnLeaderboardsLoaded;

		PopcornManager.OnEventStarted -= OnPopcornEventStarted;
		PopcornManager.OnEventEnded -= OnPopcornEventEnded;
	}

	public void OnDecoOkButtonClicked()
	{
		NotificationCenter.TriggerOnPlacementMode(false);
	}

	public void OnDecoCancelButtonClicked()
	{
		NotificationCenter.TriggerOnPlacementModeCanceled();
	}

	/// <summary>
	/// Not linked to any platform opens the login modal; linked with a profile opens friends;
	/// linked without a profile either opens profile setup or first recovers the Facebook login.
	/// </summary>
	public void OnSocialButtonClicked()
	{
		if (MinoVo.Social.localUser != null && MinoVo.Social.localUser.IsLinkedWithAnyPlatform())
		{
			if (MinoVo.Social.localUser.HasSetupProfile())
			{
				dialogModalManager.ShowFriendsModal();
			}
			else
			{
				if (MinoVo.Social.localUser.DoesNeedFacebookLogin())
				{
					// The dimmer stays up until one of the two callbacks runs, and both hide it.
					ActivityDimmer.Show();
					MinoVo.Social.localUser.RecoverFacebookLogin(
						delegate()
						{
							dialogModalManager.ShowSocialSetupProfileModal();
							ActivityDimmer.Hide();
						},
						delegate(MinoVo.Social.Error error) 
						{
							switch(error.code) 
							{
							case MinoVo.Social.ErrorCode.DifferentFacebookAccount:
								GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_NOT_SAME_ACCOUNT", null, "OK", null);
								break;

							default:
								GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK", null);
								break;
							}
							
							// On any recovery failure the user is shown an error chosen by error
							// code and logged out of Facebook.
							FB.Logout();
							ActivityDimmer.Hide();
						});
				}
				else
				{
					dialogModalManager.ShowSocialSetupProfileModal();
				}
			}
		}
		else
		{
			dialogModalManager.ShowSocialLoginModal();
		}

		// The exclamation icon is cleared whichever branch ran, including when a modal could not
		// open.
		socialExclamationIcon.SetActive(false);
	}

	/// <summary>
	/// Follows the same branches as OnSocialButtonClicked, but the linked-with-profile case opens
	/// the leaderboard modal and the leaderboard icon is cleared.
	/// </summary>
	public void OnLeaderboardButtonClicked()
	{
		if (MinoVo.Social.localUser != null && MinoVo.Social.localUser.IsLinkedWithAnyPlatform())
		{
			if (MinoVo.Social.localUser.HasSetupProfile())
			{
				dialogModalManager.ShowSocialLeaderboardModal();
			}
			else
			{
				if (MinoVo.Social.localUser.DoesNeedFacebookLogin())
				{
					ActivityDimmer.Show();
					MinoVo.Social.localUser.RecoverFacebookLogin(
						delegate()
						{
							dialogModalManager.ShowSocialSetupProfileModal();
							ActivityDimmer.Hide();
						},
						delegate(MinoVo.Social.Error error) 
						{
							switch(error.code) 
							{
							case MinoVo.Social.ErrorCode.DifferentFacebookAccount:
								GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_NOT_SAME_ACCOUNT", null, "OK", null);
								break;
								
							default:
								GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK", null);
								break;
							}
							
							FB.Logout();
							ActivityDimmer.Hide();
						});
				}
				else
				{
					dialogModalManager.ShowSocialSetupProfileModal();
				}
			}
		}
		else
		{
			dialogModalManager.ShowSocialLoginModal();
		}

		leaderboardExclamationIcon.SetActive(false);
	}


	public void OnFriendshipButtonClicked()
	{
		dialogModalManager.ShowAksFriendsModal();
		// Opens the ask-friends modal and then also runs the whole social button flow, which may
		// open a second modal.
		OnSocialButtonClicked();
	}

	public void OnMysteryBoxButtonClicked()
	{
	}

	public void OnInboxButtonClicked()
	{
		dialogModalManager.ShowInboxModal();
	}

	public void OnQuestButtonClicked()
	{
		ShowQuestList();
	}

	public void OnQuestCloseButtonClicked()
	{
		HideQuestList();
	}

	/// <summary>
	/// The quest list is shown from the callback handed to the ribbon's Hide, so ribbon and list
	/// swap places rather than showing together.
	/// </summary>
	public void ShowQuestList()
	{
		questRibbon.Hide(delegate () 
		{
			questListController.Show();
		});
	}

	private void HideQuestList()
	{
		// Recently started quests are reset before the list closes, then the ribbon is shown from
		// the hide callback.
		questManager.ResetRecentStartedQuests();
		questListController.Hide(delegate () 
		{
			questRibbon.Show();
		});
	}

	/// <summary>
	/// A true state shows the decoration HUD and hides the main HUD and tagged objects; false
	/// restores them, the same as a cancel.
	/// </summary>
	private void OnPlacementMode(bool state)
	{
		decoHud.SetActive(state);
		mainHud.SetActive(!state);

		foreach (var g in hideInPlacementMode)
		{
			g.SetActive(!state);
		}
	}

	private void OnPlacementModeCanceled()
	{
		decoHud.SetActive(false);
		mainHud.SetActive(true);
		foreach (var g in hideInPlacementMode)
		{
			g.SetActive(true);
		}
	}

	private void OnInboxItemsUpdated()
	{
		UpdateHUD();
	}

	private void OnArchipelagoView()
	{
		ResetDailySnapButton();
		rootHUD.SetActive(false);
		isInIslandView = false;
	}

	private void OnIslandView()
	{
		// The capacity bar is refreshed on return because UpdateHUD is not called here.
		regularCurrencyProgress.progress = playerManager.GetRegularCurrencyCapacityPercentage();
		rootHUD.SetActive(true);
		isInIslandView = true;

		// The intro plays and the loop restarts only if the daily snap is available and its button
		// is active.
		if (Singleton<GeneralManager>.Instance.DailySnapManager.isAvailable && dailySnapButton.activeSelf)
		{
			dailySnapAnimator.SetTrigger("justStar");
			dailySnapAnimator.SetTrigger("intro");

			if (dailySnapButtonAnim != null)
				StopCoroutine(dailySnapButtonAnim);
			dailySnapButtonAnim = StartCoroutine(CheckDailySnapButtonAnim());
		}
	}

	private void OnPlayerXPChanged()
	{
		playerXPBar.fillAmount = playerManager.XPProgress();
	}

	/// <summary>
	/// A map tap in island view shows the HUD, restarts the hide timer and closes the quest list
	/// back to its ribbon.
	/// </summary>
	private void OnWorldmapTouch()
	{
		if (!isInIslandView)
		{
			return;
		}

		ActivateHUD();
		HideQuestList();
	}

	private void OnWorldmapPanBegan()
	{
		// While the achievement ribbon animates, panning leaves the HUD visible so the ribbon is
		// not hidden mid-animation.
		if (!isInIslandView || showingAchievementRibbon)
		{
			return;
		}

		counter = 0f;
		ResetDailySnapButton();
		rootHUD.SetActive(false);
	}

	private void OnWorldmapPanEnded()
	{
		if (!isInIslandView)
		{
			return;
		}

		counter = 0f;
		rootHUD.SetActive(true);
	}

	private void OnWorldmapZoom(float zoomPercentage, float zoomIsland)
	{
	}

	/// <summary>
	/// Unlike the pan handlers, this hides the HUD without checking the current view.
	/// </summary>
	private void OnContextMenuOpened()
	{
		counter = 0f;
		ResetDailySnapButton();
		rootHUD.SetActive(false);
	}

	/// <summary>
	/// Shows the HUD, restarts the hide timer and sets the short achievement cooldown; if there are
	/// achievements to claim, ShowAchievementClaimAnim then raises it to the long cooldown.
	/// </summary>
	public void ActivateHUD()
	{
		if (!isInIslandView || forceHidden)
		{
			return;
		}

		counter = 0f;
		rootHUD.SetActive(true);

		achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;

		if (achievementManager.HasRecentlyCompletedAnAchievement())
		{
			ShowAchievementRibbon();
		}

		if (achievementManager.HasAchievementsToClaim())
		{
			ShowAchievementClaimAnim();
		}
	}

	public void LevelSelect()
	{
		dialogModalManager.ShowLevelSelectionModal(string.Empty, string.Empty);
	}

	private void OnInfoBubbleActivated()
	{
		ActivateHUD();
	}

	/// <summary>
	/// With something to claim, the modal opens at the first claimable achievement and the icon
	/// animation stops; otherwise it opens with no selection.
	/// </summary>
	private void OnAchievementsButtonClicked()
	{
		if (achievementManager.HasAchievementsToClaim())
		{
			string achievementUid = achievementManager.GetFirstAchievementToClaim();
			dialogModalManager.ShowAchievementsModal(achievementUid);
			achievementIconAnim.SetActive(false);
			achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;
		}
		else
		{
			dialogModalManager.ShowAchievementsModal(null);
		}
	}

	private void ShowAchievementClaimAnim()
	{
		achievementIconAnim.SetActive(true);
		achievementIconCooldown = ACHIEVEMENT_LONG_COOLDOWN;
	}

	private void HideAchievementClaimAnim()
	{
		achievementIconAnim.SetActive(false);
		achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;
	}

	private void ShowAchievementRibbon()
	{
		showingAchievementRibbon = true;
		achievementRibbon.Show();
	}

	/// <summary>
	/// The wait length is read when each wait starts, so a cooldown change takes effect on the next
	/// cycle: after the claim animation shows, checks come every 10 seconds, otherwise every 2.
	/// </summary>
	private IEnumerator CheckAchievements()
	{
		while (true)
		{
			yield return new WaitForSeconds(achievementIconCooldown);

			// Outside island view the icon is left as it is until the player returns.
			if (isInIslandView)
			{
				if (achievementManager.HasAchievementsToClaim())
				{
					ShowAchievementClaimAnim();
				}
				else
				{
					HideAchievementClaimAnim();
				}
			}
		}
	}

	private void OnAchievementClaimedReward(PBConfig.AchievementConfig achievement, PBConfig.AchievementObjectiveConfig objective)
	{
		// The icon animation is only stopped once nothing is left to claim; claiming one of
		// several keeps it running.
		if (!achievementManager.HasAchievementsToClaim())
		{
			HideAchievementClaimAnim();
		}
	}

	private void OnAchievementObjectiveCompleted(PBConfig.AchievementObjectiveConfig objective)
	{
		// Completions outside island view show no ribbon; ActivateHUD shows it later if the
		// manager still reports a recent completion.
		if (isInIslandView)
		{
			ShowAchievementRibbon();
		}
	}

	private void OnNewFriendRequests()
	{
		socialExclamationIcon.SetActive(true);
	}

	private void OnDailySnapStarted()
	{
		// The button is shown only when the manager reports the event available, and any previous
		// loop is stopped before a new one starts.
		if (dailySnapButton != null && Singleton<GeneralManager>.Instance.DailySnapManager.isAvailable)
		{
			dailySnapButton.SetActive(true);

			if (dailySnapButtonAnim != null)
				StopCoroutine(dailySnapButtonAnim);
			dailySnapButtonAnim = StartCoroutine(CheckDailySnapButtonAnim());
		}
	}

	private void OnDailySnapEnded()
	{
		if(dailySnapButton != null)
		{
			// Resets the animator to its idle state, hides the button and stops the loop
			// coroutine.
			HideDailySnapButton();
			if (dailySnapButtonAnim != null)
				StopCoroutine(dailySnapButtonAnim);
		}
	}

	private void OnPopcornEventStarted()
	{
		// Both event handlers set visibility from the manager's availability rather than forcing
		// it on or off.
		popcornButton.SetActive(Singleton<GeneralManager>.Instance.PopcornManager.isAvailable);
	}

	private void OnPopcornEventEnded()
	{
		popcornButton.SetActive(Singleton<GeneralManager>.Instance.PopcornManager.isAvailable);
	}

	public void SetTutorialMode(bool tutorialMode)
	{
		// During the tutorial the HUD canvas group stops taking raycasts and the achievement and
		// quest groups are hidden.
		Tutorial.GetCanvasGroup(this).blocksRaycasts = !tutorialMode;
		achievementsGroup.SetActive(!tutorialMode);
		questsGroup.SetActive(!tutorialMode);
	}

	private void OnAchievementRibbonAnimationEnded()
	{
		showingAchievementRibbon = false;
	}

	public void GotoBank()
	{
		takeMeThere.GoTo("Bank");
	}
	
	public void OnDailySnapButton()
	{
		dialogModalManager.ShowDailySnapModal("HUD");
	}
	
	private void ShowBankButton()
	{
		IBuildingState bankState = Singleton<GeneralManager>.Instance.BuildingManager.GetBuildingState("Bank");
		
		// The active check keeps a second HideBankButton coroutine from starting while the button
		// is already up; it appears only if the bank can be upgraded.
		if(!gotoBankButton.gameObject.activeSelf && bankState.UpgradeAvailable)
		{
			gotoBankButton.gameObject.SetActive(true);
			StartCoroutine(HideBankButton());
		}
	}
	
	IEnumerator HideBankButton()
	{
		// The bank button disappears 10 seconds after it was shown.
		yield return new WaitForSeconds(10f);
		gotoBankButton.gameObject.SetActive(false);
	}
	
	IEnumerator CheckSocialHudPredicate()
	{
		bool show = false;

		// Polls every 2 seconds until the predicate passes, then shows both buttons, loads
		// leaderboards once and ends after one more wait.
		while (!show)
		{
			if (Singleton<GeneralManager>.Instance.SocialManager.ShouldShowSocialButton())
			{
				socialButton.SetActive(true);
				leaderboardButton.SetActive(true);
				show = true;
				Singleton<GeneralManager>.Instance.SocialManager.LoadLeaderboards();
			}

			yield return new WaitForSeconds(2f);
		}
	}
	
	IEnumerator CheckDailySnapButtonAnim()
	{
		// After a 1-second delay, whenever the player is in island view with no open windows and
		// the button is active, the "loop" animation runs for 6 seconds, then "null" rests for 5,
		// then 1 more second passes, giving a 12-second cycle; otherwise it checks once a second.
		yield return new WaitForSeconds(1f);

		while (true)
		{
			if (isInIslandView && Singleton<GeneralManager>.Instance.ModalQueue.OpenWindows == 0 && Singleton<GeneralManager>.Instance.DailySnapManager.isAvailable && dailySnapButton.activeSelf)
			{
				// Each trigger is reset before the other is set so only one is pending at a time.
				dailySnapAnimator.ResetTrigger("null");
				dailySnapAnimator.SetTrigger("loop");
				yield return new WaitForSeconds(6f);
				dailySnapAnimator.SetTrigger("null");
				dailySnapAnimator.ResetTrigger("loop");
				yield return new WaitForSeconds(5f);
			}

			yield return new WaitForSeconds(1f);
		}
	}
	
	private void HideDailySnapButton()
	{
		ResetDailySnapButton();
		dailySnapButton.SetActive(false);
	}
	
	private void ResetDailySnapButton()
	{
		// An inactive button is left as it is.
		if (dailySnapButton.activeSelf)
		{
			//force the animation to be at normal state
			dailySnapAnimator.CrossFade("Null", 0);
			dailySnapAnimator.Update(0.1f);
		}
	}

	private void OnLeaderboardsLoaded()
	{
		// Once shown, the icon stays on until the leaderboard button is clicked, even if later
		// loads find no change.
		if (!leaderboardExclamationIcon.activeSelf)
		{
			leaderboardExclamationIcon.SetActive(HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType.Global) ||
			                                     HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType.Friends));
		}
	}

	/// <summary>
	/// Returns true only when the local user appears in the loaded list and its position differs
	/// from the stored one; a stored 5 and current 3 gives true, while a missing list or missing
	/// user gives false.
	/// </summary>
	private bool HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType type)
	{
		List<MinoVo.Social.LeaderboardPlayerStats> leaderboard = Singleton<GeneralManager>.Instance.SocialManager.GetLeaderboard(type);
		if(leaderboard == null)
		{
			return false;
		}

		MinoVo.Social.LeaderboardPlayerStats currentPlayerStats = leaderboard.Find(stat => stat.user.customId == MinoVo.Social.localUser.customId);
		// Starts at int.MaxValue, so a leaderboard type without a stored position counts as
		// changed whenever the user is listed.
		int lastPosition = int.MaxValue;

		switch(type) 
		{
		case MinoVo.Social.LeaderboardType.Global:
			lastPosition = player.Leaderboard.LastPositionInGlobal;
			break;

		case MinoVo.Social.LeaderboardType.Friends:
			lastPosition = player.Leaderboard.LastPositionInFriends;
			break;

		default:
			break;
		}

		if (currentPlayerStats == null || currentPlayerStats.position == lastPosition)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	public void OnPopcornButtonClicked()
	{
		dialogModalManager.ShowPopcornModal();
	}
}
