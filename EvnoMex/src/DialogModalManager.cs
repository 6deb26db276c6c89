/*
 * Creates and owns the game's HUD and modal windows under its own transform. It routes show
 * requests, queued modals, navigation requests and the Escape key to those windows. Awake
 * registers the navigation listeners, creates a front canvas and builds the long-lived windows
 * from Inspector prefabs. Start gives this manager to the modal queue, unlocks that queue a frame
 * later and replays any pending level-up. Some panels load by name from Resources on first use
 * into a stretched container; they are destroyed on close and their field is cleared, so the next
 * request loads them again. Shown windows are tracked in a list that Update prunes and uses as a
 * back-button stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements IDialogModalManager; the nested queued actions call back into it through that
/// interface.
/// </summary>
public class DialogModalManager : MonoBehaviour, IDialogModalManager {
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so code reading it after this object is destroyed
    /// gets null rather than a stale manager.
    /// </summary>
    public static DialogModalManager instance;

    // Prefabs
    public GameObject albumModalPrefab;
    /// <summary>
    /// Prefab references assigned in the Inspector. Every one that InstantiateModals uses must be
    /// set, because InstantiateModal passes it straight to Instantiate.
    /// </summary>
    public GameObject archipelagoHudPrefab;
    public GameObject bankModalPrefab;
    public GameObject socialDebugModalPrefab;
    public GameObject debugModalPrefab;
    public GameObject dialogModalPrefab;
    public GameObject genericModalPrefab;
    public GameObject iapModalPrefab;
    public GameObject labModalPrefab;
    public GameObject levelUpModalPrefab;
    public GameObject noMoreCurrencyModalPrefab;
    public GameObject noMoreWorkersModalPrefab;
    public GameObject premiumConfirmationModalPrefab;
    public GameObject settingsModalPrefab;
    public GameObject upgradeModalPrefab;
    public GameObject worldHudPrefab;
    public GameObject noMoreRollsModalPrefab;
    public GameObject canvasAtFrontPrefab;
    public GameObject feedbackModalPrefab;
    /// <summary>
    /// Used per call: each ShowPromotionModal creates a fresh instance from this prefab instead of
    /// reusing one built at startup.
    /// </summary>
    public GameObject promotionModalPrefab;
    public GameObject socialLoginModalPrefab;
    public GameObject socialSetupProfilePrefab;
    public GameObject socialInviteFriendsPrefab;
    public GameObject socialFriendsPrefab;
    public GameObject dailySnapModalPrefab;
    public GameObject ferrisWheelModalPrefab;
    public GameObject adsEarnedRollsModalPrefab;

    // Dynamic Modal container
    private GameObject dynamicModalContainer;

    // Current modal window.
    private GameObject currentModal;

    // Modal controllers
    private SettingsController                  settingsController;
    /// <summary>
    /// Components on the objects built in InstantiateModals, which live until OnDestroy. The fields
    /// for level selection, achievements, gift stack, leaderboard and popcorn stay null until first
    /// shown and return to null when those windows close.
    /// </summary>
    private NotEnoughController                 notEnoughController;
    private NoWorkersController                  noWorkersController;
    private PremiumConfirmationController       premiumConfirmationController;
    private DialogModalController               dialogModalController;
    private GenericModalController              genericModalController;
    private LevelUpController                   levelUpController;
    private CameraUpgradeController             cameraUpgradeController;
    private AchievementsMenuController          achievementsMenuController;
    private IAPController                       iapController;
    private LevelSelectionController            levelSelectionController;
    private UpgradeModalController              upgradeModalController;
    private SocialDebugController               socialDebugController;
    private DebugController                     debugController;
    private MuseumHUD                           worldHudController;
    private CollectionController                collectionController;
    private NotEnoughRollsController            noMoreRollsController;
    private FeedbackController                  feedbackController;
    private SocialLoginController               socialLoginController;
    private SocialSetupProfileController        socialSetupProfileController;
    private SocialInviteFriendsController       socialInviteFriendsController;
    private SocialGiftStackController           socialGiftStackController;
    private SocialFriendsController             socialFriendsController;
    private SocialLeaderboardController         socialLeaderboardController;
    private DailySnapController                 dailySnapController;
    private FerrisWheelController               ferrisWheelController;
    private PopcornController                   popcornController;
    private AdsEarnedRollsController            adsEarnedRollsController;

    /// <summary>
    /// Given by SetLabState; ShowCameraUpgradeModal reads labState.Lab, so SetLabState must run
    /// before that call.
    /// </summary>
    private LabState labState;

    /// <summary>
    /// Located with FindObjectOfType in InstantiateModals, which gives null when the scene has no
    /// WorldDropsManager. It is then handed to the debug window and the gift stack window.
    /// </summary>
    private WorldDropsManager dropManager;

    // As we are stupidly adding all widgets to Background_Layer and that one is rotation 0/0/0 we need to have a Canvas Container that is at front
    private GameObject frontCanvas;

    /// <summary>
    /// Instantiated again on every ShowUnBarrenModal call; this manager keeps no reference to the
    /// instances it creates.
    /// </summary>
    public GameObject unbarrenModalPrefab;

    /// <summary>
    /// Windows in the order they reported being shown, with the last entry treated as topmost by
    /// the Escape handling in Update. A window shown twice while still open appears twice, and
    /// RemoveAll drops every copy once it is inactive.
    /// </summary>
    private List<WindowController> _openWindows = new List<WindowController>();

    /// <summary>
    /// Builds every prefab-based window during Awake, so the controllers exist before Start and the
    /// event handlers use them.
    /// </summary>
    private void Awake() {
        instance = this;

        // Handles Market and Building navigation targets. OnDestroy removes both listeners, but
        // only while GeneralManager is still alive.
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Market, OnTakeMeThere);
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Building, OnTakeMeThereBuilding);

        // Instantiate the frontCanvas 
        frontCanvas = Instantiate(canvasAtFrontPrefab, Vector3.zero, Quaternion.identity);

        InstantiateModals();
    }

    /// <summary>
    /// Starts up in order: it gives the queue this manager, schedules the queue unlock, replays any
    /// pending level-up, then subscribes to window and lock events.
    /// </summary>
    private void Start() {
        GeneralManager gm = Singleton<GeneralManager>.Instance;

        // Hands the modal queue a reference to this manager.
        gm.ModalQueue.SetDialogModalManager(this);

        // At the second start, unlock the modal queue
        StartCoroutine(UnlockQueueAfterDelay());

        // Goes through OnPlayerLevelUp, which enqueues a LevelUpModal instead of showing it; the
        // queue is only unlocked by UnlockQueueAfterDelay on the next frame.
        if (gm.PlayerManager.IsLevelUpModalPending()){
            OnPlayerLevelUp(gm.PlayerManager.GetCurrentLevelConfig());
        }

        // Subscribed once here, not in OnEnable. OnWindowShow is removed in OnDestroy;
        // OnAllLocksEvaluated is removed the first time it fires and again in OnDestroy, so the
        // login sequence runs once.
        WindowController.OnWindowShow += OnWindowShow;
        NotificationCenter.OnAllLocksEvaluated += OnAllLocksEvaluated;
    }

    /// <summary>
    /// Called when all neccessary locks evaluated.
    /// </summary>
    private void OnAllLocksEvaluated()
    {
        // Runs as a coroutine so the login modals can wait a few frames before deciding what to
        // show.
        StartCoroutine(DisplayLoginModals());
    }

    /// <summary>
    /// Displays login modals. Make sure it happens after the QueueReady modals
    /// so the user sees the main UI first, and after the collection album.
    /// Also, doing it this way will avoid problems with the ModalQueue when this co-routine
    /// yields. See BTA-3190.
    /// </summary>
    private IEnumerator DisplayLoginModals()
    {
        // Unsubscribes first, so a later lock evaluation cannot start this sequence a second time.
        NotificationCenter.OnAllLocksEvaluated -= OnAllLocksEvaluated;

        // Wait 3 frames so queue ready modals have a chance to shout first.
        yield return null;
        yield return null;
        yield return null;

        // Show Ferris Wheel Modal if it should be shown
        if (ferrisWheelController.ShouldShow())
        {
            // show golden ticket pic found
            if (ferrisWheelController.GoldenTicketPicSloted()) {
				// Enqueued before the ferris wheel modal, so the golden ticket dialog sits ahead
				// of it in the queue.
				GenericQueuedModal gtModal = new GenericQueuedModal(() => {
					ShowDialogModal("GOLDENTICKET_PICS_TITLE", "GOLDENTICKET_PICS_MSG", "Captain", "GENERIC_OK");

				});
				Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(gtModal);
			}

            // Wrapped as a queued action that forces a re-spin when the queue reaches it.
            GenericQueuedModal ferrisModal = new GenericQueuedModal(() =>
            {
                ShowFerrisWheelModal(true);
            });
            Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(ferrisModal);
        }
        else if (PromotionModalController.ShouldShow())
        {
            // The branches form an else-if chain, so at most one of these windows opens. If the
            // ferris wheel should not show but both promotion and daily snap should, only the
            // promotion opens. Promotion, popcorn and daily snap are shown directly, not queued.
            ShowPromotionModal();
        }
        else if (PopcornController.ShouldShow())
        {
            ShowPopcornModal();            
        }
        else if (DailySnapController.ShouldShow())
        {
            ShowDailySnapModal();
        }
    }

    /// <summary>
    /// Raised by any WindowController on show; Update removes entries again once they are inactive
    /// or destroyed.
    /// </summary>
    private void OnWindowShow(WindowController window)
    {
        _openWindows.Add(window);
    }

    /// <summary>
    /// Builds a window from an Inspector prefab. SetParent with worldPositionStays false keeps the
    /// prefab's local layout under this object. The object starts inactive until Show runs. Any
    /// IWindow on it gets a reference back to this manager; a prefab without one is only logged.
    /// GetComponent&lt;T&gt; gives null when T is missing, and callers use the result without
    /// checking.
    /// </summary>
    private T InstantiateModal<T>(GameObject prefab) where T : Component
    {
        var obj = Instantiate(prefab);
        obj.transform.SetParent(gameObject.transform, false);
        obj.SetActive(false);

        var window = obj.GetComponent(typeof(IWindow)) as IWindow;
        if (window != null)
        {
            window.SetDialogModalManager(this);
        }
        else
        {
            Debug.Log(prefab.name + " is not a Window");
        }

        return obj.GetComponent<T>();
    }
    
    /// <summary>
    /// Same steps as the prefab overload, but it loads "Screens/&lt;prefabName&gt;" from Resources
    /// and parents the result under dynamicModalContainer. It can only be called after
    /// InstantiateModals has created that container. A name with no matching resource leaves
    /// Instantiate with nothing to copy.
    /// </summary>
    private T InstantiateModal<T>(string prefabName) where T : Component
    {
        var obj = Instantiate(Resources.Load(string.Format("Screens/{0}", prefabName))) as GameObject;
        obj.transform.SetParent(dynamicModalContainer.gameObject.transform, false);
        obj.SetActive(false);
        
        var window = obj.GetComponent(typeof(IWindow)) as IWindow;
        if (window != null)
        {
            window.SetDialogModalManager(this);
        }
        else
        {
            Debug.Log(prefabName + " is not a Window");
        }
        
        return obj.GetComponent<T>();
    }

    /// <summary>
    /// The order matters. Both HUDs are built before the dynamic container, and the ferris wheel
    /// Init needs both HUDs. The HUDs are activated at once; every other window stays inactive
    /// until its Show method runs.
    /// </summary>
    private void InstantiateModals() {
        CodeProfiler.Begin("InstantiateModals");

        // Looked up once here; the debug window and the gift stack receive this same reference.
        dropManager = FindObjectOfType<WorldDropsManager>();

        GeneralManager gm = Singleton<GeneralManager>.Instance;

        IPlayerManager      playerManager   = gm.PlayerManager;
        IBuildingManager    bldgManager     = gm.BuildingManager;

        IPlayer             player          = gm.Player;
        IMuseum             museum          = player.Museum;
        ILockManager        lockManager     = gm.LockManager;
        AchievementManager  achievementManager = gm.AchievementManager;
        IConfig             config          = ConfigProvider.GetConfig();
        QuestManager        questManager    = gm.QuestManager;
        TakeMeThere         takeMeThere     = gm.TakeMeThere;
        ICollectionManager  collectionManager = gm.CollectionManager;
        PlayerObjectivesManager playerObjectivesManager = gm.PlayerObjectivesManager;
        ILocalizationManager localizationManager = gm.LocalizationManager;
        TicketManager       ticketManager   = Singleton<GeneralManager>.Instance.TicketManager;
        FerrisWheelManager  ferrisWheelManager = Singleton<GeneralManager>.Instance.FerrisWheelManager;

        // The world HUD also gets this manager, so HUD elements can open modals through it.
        worldHudController = InstantiateModal<MuseumHUD>(worldHudPrefab);
        worldHudController.Init(
            player,
            museum,
            playerManager,
            achievementManager,
            questManager,
            takeMeThere,
            this,
            collectionManager,
            localizationManager,
            ticketManager
        );
        worldHudController.gameObject.SetActive(true);

        // Kept only as a local; the ferris wheel controller is its only other user here.
        ArchipelagoHUD archipelagoHud = InstantiateModal<ArchipelagoHUD>(archipelagoHudPrefab);
        archipelagoHud.gameObject.SetActive(true);

        // Create modal container for dynamic loading
        dynamicModalContainer = new GameObject("DynamicModalContainer");
        // Anchors 0..1 with zero offsets stretch the container over this object's whole rect, so
        // dynamically loaded panels lay out as if placed directly under it.
        dynamicModalContainer.transform.SetParent(gameObject.transform, false);
        RectTransform containerRectTransform = dynamicModalContainer.AddComponent<RectTransform>();
        containerRectTransform.anchorMin = new Vector2(0f, 0f);
        containerRectTransform.anchorMax = new Vector2(1f, 1f);
        containerRectTransform.offsetMin = new Vector2(0f, 0f);
        containerRectTransform.offsetMax = new Vector2(0f, 0f);
        
        settingsController              = InstantiateModal<SettingsController>(settingsModalPrefab);
        dialogModalController           = InstantiateModal<DialogModalController>(dialogModalPrefab);
        cameraUpgradeController         = InstantiateModal<CameraUpgradeController>(labModalPrefab);
        upgradeModalController          = InstantiateModal<UpgradeModalController>(upgradeModalPrefab);
        debugController                 = InstantiateModal<DebugController>(debugModalPrefab);
        // Receives the drop manager found above, which may be null.
        debugController.Init(player, museum, playerManager, lockManager, dropManager);
        noWorkersController = InstantiateModal<NoWorkersController>(noMoreWorkersModalPrefab);
        // Initialised here with the building manager; ShowNoMoreWorkers later calls Init again
        // with a building name before each show.
        noWorkersController.Init(bldgManager);
        collectionController = InstantiateModal<CollectionController>(albumModalPrefab);
        collectionController.gameObject.transform.SetParent(transform.parent, false); // Make the album a sibling of the this dialog modal game object
                                                                                      // so it can be made to be topmost. Needed because this object
                                                                                      // has a CanvasGroup with blocksRaycasts false so all input
                                                                                      // events will fall through.
        collectionController.Init(museum, config);
        feedbackController = InstantiateModal<FeedbackController>(feedbackModalPrefab);   
        feedbackController.Init(config, playerObjectivesManager);
        socialLoginController = InstantiateModal<SocialLoginController>(socialLoginModalPrefab);
        socialSetupProfileController = InstantiateModal<SocialSetupProfileController>(socialSetupProfilePrefab);
        socialInviteFriendsController = InstantiateModal<SocialInviteFriendsController>(socialInviteFriendsPrefab);
        socialFriendsController = InstantiateModal<SocialFriendsController>(socialFriendsPrefab);
        dailySnapController = InstantiateModal<DailySnapController>(dailySnapModalPrefab);
        ferrisWheelController = InstantiateModal<FerrisWheelController>(ferrisWheelModalPrefab);
        // Needs the world HUD and the archipelago HUD, so it must stay after both are built.
        ferrisWheelController.Init(playerManager, player, ferrisWheelManager, worldHudController, archipelagoHud);
        // Moved to the scene root, out of this hierarchy, so deactivating this object no longer
        // hides it. OnDestroy therefore destroys it explicitly.
        ferrisWheelController.gameObject.transform.SetParent(null, false);
        adsEarnedRollsController = InstantiateModal<AdsEarnedRollsController>(adsEarnedRollsModalPrefab);
        adsEarnedRollsController.Init(player);

        notEnoughController = InstantiateModal<NotEnoughController>(noMoreCurrencyModalPrefab);
        notEnoughController.Init(playerManager);
        noMoreRollsController = InstantiateModal<NotEnoughRollsController>(noMoreRollsModalPrefab);
        noMoreRollsController.Init(config, playerManager);

        levelUpController = InstantiateModal<LevelUpController>(levelUpModalPrefab);
        premiumConfirmationController = InstantiateModal<PremiumConfirmationController>(premiumConfirmationModalPrefab);
        iapController = InstantiateModal<IAPController>(iapModalPrefab);

        genericModalController = InstantiateModal<GenericModalController>(genericModalPrefab);

        // Need to add these to the Modal Manager so they are children of the document and
        // not childs of the non-active NonModalFlow. If not, they are left floating in the
        // void.
        HUDFlyingResourceManager.instance.transform.SetParent(transform, false);
        HUDCollectEffectManager.instance.transform.SetParent(transform, false);

        // Since the HUD is still loaded Flying Resources and Effect takes position as last
        // item in the list move them to the end so they appear on top of everything.
        HUDFlyingResourceManager.instance.transform.SetAsLastSibling();
        HUDCollectEffectManager.instance.transform.SetAsLastSibling();

        CodeProfiler.End("InstantiateModals");
    }

    // We are forced to create this because ModalQueue can't handle pending modals before monobehaviours finish initialization
    private IEnumerator UnlockQueueAfterDelay() {
        // Yielding 0 waits one frame, so the unlock runs after the Awake and Start calls of this
        // frame.
        yield return 0;

        // Lets the modal queue start processing what was enqueued while it was locked, such as a
        // replayed level-up.
        Singleton<GeneralManager>.Instance.ModalQueue.Unlock();
    }

    /// <summary>
    /// These two subscriptions follow the enabled state; while the manager is disabled, level-ups
    /// and floating texts are ignored.
    /// </summary>
    void OnEnable()
    {
        NotificationCenter.OnPlayerLevelUp      += OnPlayerLevelUp;
        NotificationCenter.OnFloatingText       += OnFloatingText;
    }

    void OnDisable()
    {
        NotificationCenter.OnPlayerLevelUp      -= OnPlayerLevelUp;
        NotificationCenter.OnFloatingText       -= OnFloatingText;
    }

    private void ShowModal(GameObject modal) {
        if(currentModal != null) {
            currentModal.SetActive(false);
        }

        modal.SetActive(true);

        currentModal = modal;
    }


    /// <summary>
    /// Toggling the GameObject hides or shows the whole world HUD tree.
    /// </summary>
    public void ShowHud() {
        worldHudController.gameObject.SetActive(true);
    }

    public void HideHud() {
        worldHudController.gameObject.SetActive(false);
    }

    /// <summary>
    /// The building state is set before Show so the window opens with it already in place.
    /// </summary>
    public void ShowUpgradeModal(IBuildingState buildingState)
    {
        upgradeModalController.SetBuildingState(buildingState);
        upgradeModalController.Show();
     }

    /// <summary>
    /// Sets the exhibit and the preselected animal slot before Show; with the defaults, animalUid
    /// is null and slotIdx is 0.
    /// </summary>
    public void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0 )
    {
        collectionController.exhibitUid = exhibitUid;
        collectionController.SetDefaultAnimalSlot(animalUid, slotIdx);
        collectionController.Show();
    }

    /// <summary>
    /// Lazily loads the level selection panel from Resources. Init and the close subscription run
    /// only at creation; each close destroys the panel, so the next call loads and initialises a
    /// fresh one. The exhibit and level are set on every call.
    /// </summary>
    public void ShowLevelSelectionModal(string exhibitUid, string levelUid = "")
    {
        if (levelSelectionController == null) {
            levelSelectionController = InstantiateModal<LevelSelectionController>("LevelSelect_Panel");
            levelSelectionController.Init(ConfigProvider.GetConfig());

            levelSelectionController.OnWindowClose += OnLevelSelectionModalClose;
        }

        levelSelectionController.SetExhibitUid(exhibitUid, levelUid);
        levelSelectionController.Show();
    }

    /// <summary>
    /// Unsubscribes, destroys and clears the field, so the next request rebuilds the panel.
    /// </summary>
    private void OnLevelSelectionModalClose()
    {
        levelSelectionController.OnWindowClose -= OnLevelSelectionModalClose;
        GameObject.Destroy(levelSelectionController.gameObject);
        levelSelectionController = null;
    }

    /// <summary>
    /// Item uid, price and callback are all set before Show; itemUid defaults to "" when no item is
    /// given.
    /// </summary>
    public void ShowNoMoreCurrencyModal(PBConfig.Price price, NotEnoughController.ResourcePurchasedCallback callback, string itemUid = "") {
        notEnoughController.SetItemUid(itemUid);
        notEnoughController.SetPrice(price);
        notEnoughController.SetCallback(callback);
        notEnoughController.Show();
    }

    public void ShowNoMoreRollsModal(NotEnoughRollsController.ResourcePurchasedCallback callback, string itemUid = "") {
        noMoreRollsController.SetItemUid(itemUid);
        noMoreRollsController.SetCallback(callback);
        noMoreRollsController.Show();
    }
    
    /// <summary>
    /// Calls the Init overload that takes a building name.
    /// </summary>
    public void ShowNoMoreWorkers(string buildingName) {
        noWorkersController.Init(buildingName);
        noWorkersController.Show();
    }

    public void ShowExplorerVisitModal(ExplorerState explorerState)
    {
    }

    public void ShowExplorerGiftsModal(PBGame.PBGift gift)
    {
    }

    public void ShowExplorerFavoritesModal(ExplorerState explorerState)
    {
    }

    public void ShowSocialLoginModal()
    {
        socialLoginController.Show();
    }

    public void ShowSocialSetupProfileModal()
    {
        socialSetupProfileController.Show();
    }

    public void ShowSocialInviteFriendsModal()
    {
        socialInviteFriendsController.Show();
    }

    public void ShowSocialModal()
    {
    }

    /// <summary>
    /// Created on first request like the other Resources panels; Init with the player runs only at
    /// creation.
    /// </summary>
    public void ShowSocialLeaderboardModal()
    {
        if (socialLeaderboardController == null)
        {
            socialLeaderboardController = InstantiateModal<SocialLeaderboardController>("SocialLeaderboard_Panel");
            socialLeaderboardController.Init(Singleton<GeneralManager>.Instance.Player);
            // Subscribed once at creation; the close handler removes it before destroying the
            // panel.
            socialLeaderboardController.OnWindowClose += OnSocialLeaderboardModalClose;
        }
        socialLeaderboardController.Show();
    }

    private void OnSocialLeaderboardModalClose()
    {
        socialLeaderboardController.OnWindowClose -= OnSocialLeaderboardModalClose;
        GameObject.Destroy(socialLeaderboardController.gameObject);
        socialLeaderboardController = null;
    }

    public void ShowDebugMapModal() {
        debugController.Show();
    }

    // Opens the lab menu, optionally setting the cameraUid to upgrade,
    // if cameraUid is null, it will open the latest one unlocked.
    public void ShowLabMenu(Lab lab, string cameraUid = null)
    {
        // The lab is assigned before SetCurrentCamera so the camera choice is made against this
        // lab.
        cameraUpgradeController.Lab = lab;
        cameraUpgradeController.SetCurrentCamera(cameraUid);
        cameraUpgradeController.Show();
    }

    /// <summary>
    /// Unlike level selection, Init and ScrollToAchievement run on every call, not only at
    /// creation. A null achievementId is passed through to ScrollToAchievement unchanged.
    /// </summary>
    public void ShowAchievementsModal(string achievementId = null)
    {
        if (achievementsMenuController == null) {
            achievementsMenuController = InstantiateModal<AchievementsMenuController>("Achievement_Panel");
            achievementsMenuController.OnWindowClose += OnAchievementsModalClose;
        }

        achievementsMenuController.Init();
        achievementsMenuController.ScrollToAchievement(achievementId);
        achievementsMenuController.Show();
    }

    private void OnAchievementsModalClose()
    {
        achievementsMenuController.OnWindowClose -= OnAchievementsModalClose;
        GameObject.Destroy(achievementsMenuController.gameObject);
        achievementsMenuController = null;
    }

    #region Market

    public void ShowMarketModal()
    {
    }

    public void ShowMarketCategoryModal(string categoryUid)
    {
    }

    public void ShowMarketCategoryModal(int itemType)
    {
    }

    public void ShowAksFriendsModal()
    {
    }
    #endregion

    public void ShowDailySnapModal(string source = "HUD")
    {
        dailySnapController.Show();
    }

    /// <summary>
    /// Handle take me there
    /// </summary>
    /// <returns>true if the request has been handled, false otherwise.</returns>
    /// <param name="targetParams">Parameters passed allowing to navigate to a specific location.</param>
    public bool OnTakeMeThere(IDictionary<string, object> targetParams)
    {
        // Throws if CATEGORY_KEY is missing (KeyNotFoundException) or its value is not a boxed int
        // (InvalidCastException). Any request that passes the cast returns true.
        ShowMarketCategoryModal((int) targetParams[TakeMeThere.CATEGORY_KEY]);
        return true;
    }

    /// <summary>
    /// Dispatches on building id and action. "Museum" maps actions to IAP, feedback, invite,
    /// promotion, friends and daily snap windows; ids starting with "OpenURL" open the action as a
    /// URL. The return value says whether the request counts as handled.
    /// </summary>
    public bool OnTakeMeThereBuilding(IDictionary<string, object> targetParams)
    {

        // Reading the id throws if BUILDING_ID_KEY is absent; it is read before ACTION_KEY is
        // checked.
        string buildingId = (string) targetParams[TakeMeThere.BUILDING_ID_KEY];

        // Set to true only by the IAP, premium, feedback and promotion branches. Invite, friends
        // list, daily snap and OpenURL still act but return false, and so does a request with no
        // action.
        bool result = false;

        if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY)) 
        {

            string action = (string) targetParams[TakeMeThere.ACTION_KEY];

            if (buildingId.Equals("Museum")) 
            {
                if (action.StartsWith(TakeMeThere.SHOW_IAP_MODAL))
                {
                    string category = null;
                    // Text after the prefix and one separator character is taken as the category,
                    // and only if it is longer than one character. With a prefix of length 8, an
                    // action of length 14 yields the 5 characters from index 9. An action of
                    // length 10 yields one character, so the category stays null.
                    if (action.Length > TakeMeThere.SHOW_IAP_MODAL.Length + 1) {
                        string actionCategory = action.Substring(TakeMeThere.SHOW_IAP_MODAL.Length + 1);
                        if (actionCategory.Length > 1) {
                            category = actionCategory;
                        }
                    }
                    ShowPremiumIAPModal("TakeMeThere", category);
                    result = true;
                }

                else if (TakeMeThere.SHOW_IAP_PREMIUM.Equals(action))
                {
                    ShowPremiumIAPModal("TakeMeThere");
                    result = true;
                }

                else if (TakeMeThere.SHOW_FEEDBACK_ACTION.Equals(action))
                {
                    ShowFeedbackModal();
                    result = true;
                }

                else if (TakeMeThere.SHOW_INVITE_ACTION.Equals(action))
                {
                    // Sends the invite but leaves result false.
                    Singleton<GeneralManager>.Instance.SocialManager.SendInvite("TakeMeThere");
                }

                else if (action.StartsWith(TakeMeThere.SHOW_PROMOTION_ACTION))
                {
                    // see if the config has a promotion id as well
                    if (action.Length > TakeMeThere.SHOW_PROMOTION_ACTION.Length + 1)
                    {
                        // Works like the IAP category. With a prefix of length 10, an action of
                        // length 11 falls through to the default promotion. Length 12 gives a
                        // one-character id, so nothing is shown and the result is false. Length 13
                        // or more shows the promotion with that id.
                        string promotionId = action.Substring(TakeMeThere.SHOW_PROMOTION_ACTION.Length + 1);
                        if (promotionId.Length > 1)
                        {
                            ShowPromotionModal(promotionId);
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        ShowPromotionModal();
                        result = true;
                    }
                }
                else if (TakeMeThere.SHOW_FRIENDS_LIST.Equals(action))
                {
                    // With no local user nothing opens. A user without a profile gets the profile
                    // setup instead of the friends list.
                    if (MinoVo.Social.localUser != null && !MinoVo.Social.localUser.HasSetupProfile())
                    {
                        ShowSocialSetupProfileModal();
                    }
                    else if (MinoVo.Social.localUser != null)
                    {
                        ShowFriendsModal();
                    }
                }
                else if (TakeMeThere.SHOW_DAILYSNAP.Equals(action))
                {
                    ShowDailySnapModal();
                }
            }
            else if (!string.IsNullOrEmpty(action) && buildingId.StartsWith("OpenURL"))
            {
                string openEventKey = null;
                // Longer than 8 guarantees a non-empty key; "OpenURL" alone or with only a
                // separator tracks nothing.
                if (buildingId.Length > 8)
                {
                    openEventKey = buildingId.Substring(8);
                }
                Application.OpenURL(action);


                if (!string.IsNullOrEmpty(openEventKey))
                {
                    // Adds one unit of progress for the URL-open objective named by the key.
                    Singleton<GeneralManager>.Instance.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.OpenURL(openEventKey), 1);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Both TakeMeThere IAP branches route here; category stays null unless parsed from the action.
    /// </summary>
    public void ShowPremiumIAPModal(string source="", string category=null) {
        iapController.IAPType = IAPManager.IAPType.PREMIUM_CURRENCY;
        iapController.SetCategory(category);
        iapController.Show();
    }

    public void ShowInboxModal()
    {
    }

    public void ShowSocialGiftsModal(PBGame.PBGift gift)
    {
    }

    public void ShowGenericModal(string title, string message)
    {
        // Single OK button, no callback and no secondary button.
        ShowGenericModal(title, message, null, "GENERIC_OK");
    }

    public void ShowGenericModal(string title, string message, GenericModalController.GenericModalResult callback, string mainButtonText, string secondaryButtonText = null)
    {
        genericModalController.Init(title, message, callback, mainButtonText, secondaryButtonText, false);
        genericModalController.Show();
    }

    public bool IsGenericModalActive() {
        // Uses activeInHierarchy, so the result is false when the modal or any of its parents is
        // inactive.
        return genericModalController != null && genericModalController.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// With enqueue true the request is wrapped in a LevelUpModal and waits in the queue. When the
    /// queue runs that action it calls back with enqueue false, which shows the window directly
    /// instead of enqueuing again.
    /// </summary>
    public void ShowLevelUpModal(PBConfig.PlayerLevelConfig playerLevelConfig, bool enqueue=true)
    {
        if (enqueue)
        {
            ModalAction levelUpModal = new LevelUpModal(playerLevelConfig);
            Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(levelUpModal);
        }
        else
        {
            levelUpController.SetPlayerLevelConfig(playerLevelConfig);
            levelUpController.Show();
        }
    }

    /// <summary>
    /// Undoes what Awake and Start set up. It clears the singleton, unsubscribes, deregisters the
    /// navigation listeners, destroys the front canvas and every controller's object, and clears
    /// the references.
    /// </summary>
    void OnDestroy() {
        instance = null;
        WindowController.OnWindowShow -= OnWindowShow;
        _openWindows.Clear();

        // IsAlive is checked before Instance is touched, since GeneralManager may already be gone
        // when the scene unloads.
        if(Singleton<GeneralManager>.IsAlive() && Singleton<GeneralManager>.Instance.TakeMeThere != null) {
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Market, OnTakeMeThere);
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Building, OnTakeMeThereBuilding);
        }

        Destroy(frontCanvas);

        // Clears the prefab references; this releases only references and does not destroy the
        // prefab assets.
        albumModalPrefab = null;
        archipelagoHudPrefab = null;
        bankModalPrefab = null;
        debugModalPrefab = null;
        dialogModalPrefab = null; 
        genericModalPrefab = null;
        iapModalPrefab = null;
        labModalPrefab = null;
        levelUpModalPrefab = null;
        noMoreCurrencyModalPrefab = null;
        noMoreWorkersModalPrefab = null;
        premiumConfirmationModalPrefab = null;
        settingsModalPrefab = null;
        upgradeModalPrefab = null;
        worldHudPrefab = null;
        noMoreRollsModalPrefab = null;
        canvasAtFrontPrefab = null;
        feedbackModalPrefab = null;
        promotionModalPrefab = null;
        unbarrenModalPrefab = null;
        socialLoginModalPrefab = null;
        socialSetupProfilePrefab = null;
        socialInviteFriendsPrefab = null;
        currentModal = null;
        socialDebugModalPrefab = null;
        socialFriendsPrefab = null;

        dailySnapModalPrefab = null;
        ferrisWheelModalPrefab = null;
        adsEarnedRollsModalPrefab = null;


        Destroy(settingsController.gameObject);
        settingsController = null;
        // Controllers that have CleanResources run it before their object is destroyed.
        notEnoughController.CleanResources();
        Destroy(notEnoughController.gameObject);
        notEnoughController = null;
        Destroy(noWorkersController.gameObject);
        noWorkersController = null;
        Destroy(premiumConfirmationController.gameObject);
        premiumConfirmationController = null;
        Destroy(dialogModalController.gameObject);
        dialogModalController = null;
        Destroy(genericModalController.gameObject);
        genericModalController = null;
        Destroy(levelUpController.gameObject);
        levelUpController = null;
        Destroy(cameraUpgradeController.gameObject);
        cameraUpgradeController = null;
        iapController.CleanResources();
        Destroy(iapController.gameObject);
        iapController = null;
        Destroy(upgradeModalController.gameObject);
        upgradeModalController = null;
        Destroy(debugController.gameObject);
        debugController = null;
        Destroy(worldHudController.gameObject);
        worldHudController = null;
        Destroy(collectionController.gameObject);
        collectionController = null;
        Destroy(noMoreRollsController.gameObject);
        noMoreRollsController = null;
        Destroy(feedbackController.gameObject);
        feedbackController = null;
        Destroy(socialLoginController.gameObject);
        socialLoginController = null;
        Destroy(socialSetupProfileController.gameObject);
        socialSetupProfileController = null;
        Destroy(socialInviteFriendsController.gameObject);
        socialInviteFriendsController = null;
        Destroy(socialFriendsController.gameObject);
        socialFriendsController = null;

        dailySnapController.CleanResources();
        Destroy(dailySnapController.gameObject);
        dailySnapController = null;

        // Checked because this object sits at the scene root, outside this hierarchy, and Unity's
        // overloaded null test is already true if something destroyed it earlier.
        if (ferrisWheelController != null)
        {
            ferrisWheelController.CleanResources();
            Destroy(ferrisWheelController.gameObject);
        }
        ferrisWheelController = null;

        Destroy(adsEarnedRollsController.gameObject);
        adsEarnedRollsController = null;

        labState = null;

        // Also removed here for the case where OnAllLocksEvaluated never fired and so never ran
        // DisplayLoginModals.
        NotificationCenter.OnAllLocksEvaluated -= OnAllLocksEvaluated;
    }
    //
    // Events handling
    //
    public void OnPlayerLevelUp(PBConfig.PlayerLevelConfig playerLevelConfig)
    {
        // Always takes the queued path, because ShowLevelUpModal defaults enqueue to true.
        ShowLevelUpModal(playerLevelConfig);
    }    


    #region modalsactions

    public void ShowDialogModal(Dialog dialog, IBuildingState buildingState, string npcId)
    {
        // Dialog-driven overload: the dialog, building and NPC are passed to the controller before
        // Show.
        dialogModalController.Init(dialog, buildingState, npcId);
        dialogModalController.Show();
    }
        
    public void ShowDialogModal(string titleId, string messageId, string npcId, string buttonTextId)
    {
        // Text-id overload used for simple one-button messages, such as the golden ticket notice
        // queued in DisplayLoginModals.
        dialogModalController.Init(titleId, messageId, npcId, buttonTextId);
        dialogModalController.Show();
    }

    public void ShowSettingsModal()
    {
        settingsController.Show();
    }

    public void ShowAccountInfo()
    {
        // Opens settings first, then switches it to the recovery view.
        settingsController.Show();
        settingsController.ShowRecoverModal();
    }        

    public void ShowCameraUpgradeModal()
    {
        // Depends on SetLabState having run; the null camera uid leaves the camera choice to
        // ShowLabMenu.
        ShowLabMenu(labState.Lab, null);
    }

    public void SetLabState(LabState labState)
    {
        this.labState = labState;
    }

    public void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback=null, PremiumConfirmationController.CancelCallback cancelCallback = null)
    {
        // Price and both optional callbacks are set before Show; either callback may be null.
        premiumConfirmationController.SetPrice(price);
        premiumConfirmationController.SetCallback(okCallback, cancelCallback);
        premiumConfirmationController.Show();
    }

    #endregion

    /// <summary>
    /// Loads the FloatingText prefab from Resources on each call and sets the message. It marks the
    /// text to destroy itself when its animation ends, parents it to the front canvas and activates
    /// it.
    /// </summary>
    private void OnFloatingText(string message) {

        GameObject floatingTextPrefab = Resources.Load("FloatingText") as GameObject;
        GameObject floatingTextObject = Instantiate(floatingTextPrefab);
        Text text = floatingTextObject.GetComponent<Text>();
        text.text = message;
        FloatingText2D floatingText = floatingTextObject.GetComponent<FloatingText2D>();
        floatingText.destroyOnEnd = true;

        floatingTextObject.transform.SetParent(frontCanvas.transform, false);

        floatingTextObject.SetActive(true);
    }

    #region Getters

    public CameraUpgradeController GetCameraUpgradeController() {
        return cameraUpgradeController;
    }

    public LevelSelectionController GetLevelSelectionController() {
        // Shares creation code and the close handler with ShowLevelSelectionModal, so a panel
        // created here is also destroyed when it closes.
        if (levelSelectionController == null) {
            levelSelectionController = InstantiateModal<LevelSelectionController>("LevelSelect_Panel");
            levelSelectionController.Init(ConfigProvider.GetConfig());

            levelSelectionController.OnWindowClose += OnLevelSelectionModalClose;
        }

        return levelSelectionController;
    }

    public UpgradeModalController GetUpgradeModalController() {
        return upgradeModalController;
    }

    public MuseumHUD GetWorldHUDController() {
        return worldHudController;
    }

    public CollectionController GetCollectionController() {
        return collectionController;
    }

    #endregion

    #region UnBarren

    public void ShowUnBarrenModal(Island island)
    {
        // A new instance each call, built from the Inspector prefab under this object.
        UnbarrenController unbarrenController = InstantiateModal<UnbarrenController>(unbarrenModalPrefab);
        unbarrenController.Init(island);
        unbarrenController.Show();
        // Reports that the modal was shown for this island, adding one unit of progress keyed by
        // the island uid.
        Singleton<GeneralManager>.Instance.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.UnbarrenModalShown(island.GetUid()),1);
    }

    #endregion

    #region Promotion
    public void ShowPromotionModal()
    {
        // A new instance on every call; this manager keeps no reference to it afterwards.
        PromotionModalController promotionModalController = InstantiateModal<PromotionModalController>(promotionModalPrefab);
        promotionModalController.Init();
        promotionModalController.Show();
    }


    public void ShowPromotionModal(string modalId)
    {
        PromotionModalController promotionModalController = InstantiateModal<PromotionModalController>(promotionModalPrefab);
        // Same as the parameterless overload, but Init receives the promotion id parsed in
        // OnTakeMeThereBuilding.
        promotionModalController.Init(modalId);
        promotionModalController.Show();
    }
    #endregion

    #region Feedback

    public void ShowFeedbackModal()
    {
        feedbackController.Show();
    }

    #endregion

    #region Social

    public void ShowGiftModal(PBGame.PBWorldDrop drop)
    {
        // Created from Resources on first use; SetWorldDrop runs on every call so an open stack
        // can take further drops.
        if (socialGiftStackController == null) 
        {
            socialGiftStackController = InstantiateModal<SocialGiftStackController>("SocialGiftStackModal_P");
            socialGiftStackController.Init(dropManager, Singleton<GeneralManager>.Instance.SocialGiftManager);
            socialGiftStackController.OnWindowClose += OnGiftModalClose;
        }

        socialGiftStackController.SetWorldDrop(drop);
        socialGiftStackController.Show();
    }

    private void OnGiftModalClose()
    {
        socialGiftStackController.OnWindowClose -= OnGiftModalClose;
        GameObject.Destroy(socialGiftStackController.gameObject);
        socialGiftStackController = null;
    }

    public void ShowFriendsModal()
    {
        socialFriendsController.Show();
    }

    #endregion

    #region FerrisWheel

    /// <summary>
    /// forceReSpin is true only on the queued path in DisplayLoginModals.
    /// </summary>
    public void ShowFerrisWheelModal(bool forceReSpin=false)
    {        
        if (forceReSpin)
        {
            ferrisWheelController.ForceReSpin();
        }
        ferrisWheelController.Show();
    }


    public void ShowFerrisWheelModalDelayed()
    {        
        // The coroutine is tied to this MonoBehaviour, so deactivating or destroying the manager
        // before the second passes cancels the show.
        StartCoroutine(_ShowFerrisWheelModalDelayed());
    }
       

    private IEnumerator _ShowFerrisWheelModalDelayed()
    {
        // Waits one second in scaled time before opening without a forced re-spin.
        yield return new WaitForSeconds(1.0f);
        ShowFerrisWheelModal();
    }

    #endregion

    #region PopcornShop

    public void ShowPopcornModal()
    {
        if (popcornController == null)
        {
            // Loaded from Resources on first use, initialised once, and destroyed on close like
            // the other dynamic panels.
            popcornController = InstantiateModal<PopcornController>("Popcorn_Panel");
            popcornController.Init();
            popcornController.OnWindowClose += OnPopcornModalClose;
        }
        popcornController.Show();
    }

    private void OnPopcornModalClose()
    {
        popcornController.OnWindowClose -= OnPopcornModalClose;
        GameObject.Destroy(popcornController.gameObject);
        popcornController = null;
    }

    #endregion

    /// <summary>
    /// The roll count defaults to 1 and is passed straight to the window.
    /// </summary>
    public void ShowAdsEarnedRollsModal(int numRolls=1)
    {
        adsEarnedRollsController.Show(numRolls);
    }

    /// <summary>
    /// Prunes closed windows first, so the Escape handling below sees the most recently shown
    /// window that is still open.
    /// </summary>
    void Update() 
    {
        if (_openWindows.Count > 0) {
            // Unity's null test removes destroyed windows, and activeInHierarchy removes closed or
            // hidden ones.
            _openWindows.RemoveAll(window => {
                return window == null || !window.gameObject.activeInHierarchy;
            });
        }

        // Unity also reports the Android back button as Escape.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            bool processedBackOnLastWindow = false;
            int stackCount = _openWindows.Count;
            if (stackCount > 0)
            {
                // The topmost window may consume the press; the quit prompt appears only when it
                // returns false or no window is open.
                processedBackOnLastWindow = _openWindows[stackCount -1].OnBackButtonPressed();
            }
            if (!processedBackOnLastWindow)
            {
                // The main button says no and the secondary button says yes, so QuitAppResult
                // quits only on the secondary button.
                ShowGenericModal("QUIT_APP_TIT", "QUIT_APP_DESC", QuitAppResult, "SPENDGEMS_NOBUTTON", "SPENDGEMS_YESBUTTON");
            }
        }
    }

    /// <summary>
    /// Any other button value, including the main button, closes the prompt and keeps the app
    /// running.
    /// </summary>
    private void QuitAppResult(int buttonPressed) {
        if (buttonPressed == GenericModalController.SECONDARY_BUTTON) {
            Application.Quit();
        }
    }
        
    /// <summary>
    /// A unit of work for the modal queue. Show must not run before SetDialogModalManager, because
    /// LevelUpModal uses that reference.
    /// </summary>
    public abstract class ModalAction {
        protected IDialogModalManager dialogModalManager;

        public abstract void Show();

        public void SetDialogModalManager(IDialogModalManager dialogModalManager) {
            this.dialogModalManager = dialogModalManager;
        }
    }

    /// <summary>
    /// Stores the level config so the level-up window can be shown later, when the queue reaches
    /// this action.
    /// </summary>
    private class LevelUpModal : ModalAction {
        private PBConfig.PlayerLevelConfig playerLevelConfig;
        public LevelUpModal(PBConfig.PlayerLevelConfig playerLevelConfig) {
            this.playerLevelConfig = playerLevelConfig;
        }
        public override void Show() {
            // Passes enqueue false so the window is shown now rather than queued again.
            dialogModalManager.ShowLevelUpModal(this.playerLevelConfig, false);
        }
    }

    /// <summary>
    /// Wraps any action so arbitrary show calls can wait in the queue; it does not use the manager
    /// reference.
    /// </summary>
    private class GenericQueuedModal : ModalAction {
        private System.Action callback;

        public GenericQueuedModal(System.Action callback) {
            this.callback = callback;
        }
        public override void Show() {
            // Invokes the stored action unchanged; a null action would throw here.
            callback();
        }
    }
}
