/*
 * Runs the pop-up for upgrading, building or finishing one building. SetBuildingState must be
 * called before OnShow, because nearly every method reads buildingState and buildingConfig. OnShow
 * reads four state flags, picks which view roots to show, colors the header for the locked case,
 * fills prices and the stats panel for the building type, and loads the thumbnail for the current
 * level. While a construction runs, Update refreshes the countdown, the progress bar and the
 * prices, and closes the window when the work is done. Rewarded-video handlers add coins or cut
 * the remaining time. Unlock icons load asynchronously and are cancelled and destroyed on close or
 * rebuild.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MinoVo;
using static MinoVo.Ads;
using PBConfig;
using PBGame;
using UnityEngine.UI;

/// <summary>
/// All public fields are set in the scene. The private fields below hold one snapshot of the
/// building, taken by OnShow and read by the other methods.
/// </summary>
public class UpgradeModalController : WindowController {

	/// <summary>
	/// Given to every color switcher when the next level is locked. Its default RGB matches
	/// LOCKED_LEVEL_NUM_COLOR.
	/// </summary>
	public Color32        defaultLockedColor = new Color32(175, 165, 123, 255);
	public Text           prevLevelLabel; 
	public Text           nextLevelLabel;
	public Text           incomePrevLabel_1;
	public Text           incomeNextLabel_1;
	public Text           incomePrevLabel_2;
	public Text           incomeNextLabel_2;
	public Text           incomePrevLabel_3;
	public Text           incomeNextLabel_3;
	public Text           picturesPrevLabel;
	public Text           picturesNextLabel;
	public LocalizedText  extraStatLabel;
	public Text			  extraStatPrevLabel;
	public Text 		  extraStatNextLabel;
	public LocalizedText  buildingNameLabel;
	public Text           lockItemReasonLabel;
	public LocalizedText  upgradeButtonText;
	public Text 		  upgradeTimeLabel;
	public Text 		  remainingTimeLabel;
	public LocalizedText  incomeTitleLabel;
	public Image		  thumbnailImage;
	public AsyncImage     thumbnailAsyncImage;
	public GameObject     normalView;
	public GameObject     upgradingView;
	public GameObject     lockedView;
	public GameObject     lastLevelView;
	public GameObject     completeView;
	/// <summary>
	/// OnShow hides all four stats views, and UpdateStats turns one back on: 1 for exhibits and
	/// parking, 3 for banks and generic buildings, 4 for labs.
	/// </summary>
	public GameObject	  statsView_1;
	public GameObject	  statsView_2;
	public GameObject	  statsView_3;
	public GameObject	  statsView_4;
	public GameObject     picturesPanel;
	public GameObject     unlockIconsPanel;
	public GameObject	  labLocksPanel;
	/// <summary>
	/// Completion check marks, grouped by type: 1_x for exhibits, 2_x for parking, 3_1 for every
	/// other type.
	/// </summary>
	public GameObject	  checkMark1_1;
	public GameObject	  checkMark1_2;
	public GameObject	  checkMark1_3;
	public GameObject	  checkMark2_1;
	public GameObject	  checkMark2_2;
	public GameObject	  checkMark3_1;
	public GameObject	  pricePanel;
	public GameObject	  coinsPanel;
	public Image		  coinsIcon;
	public Text			  coinsAmount;
	public GameObject	  resourcePanel;
	public Image		  resourceIcon;
	public Text			  resourceAmount;
	public Image		  titleUnderlineImage;
	public Image          levelSeparationUpImage;
	public Image          levelSeparationDownImage;

	public Text           leftLevelLabel;
	public Text			  rightLevelLabel;
	public Text			  toLabel;

	public GameObject     incomePanel;
	public GameObject     incomePanel_3;

	public Text incomeFullTimeText_1;
	public Text incomeFullTimeText_3;

	public Text completeFlavorText;

	public Text instantFinishPrice;
	public Text normalInstantFinishPrice;
	public Slider instantFinishProgressBar;

	public LocalizedText completeBuildingName;

	public GameObject takeMeThereButton;
	public Material sepiaMaterial;

	//WatchVideo
	public GameObject normalViewWatchVideoButton;
	public Text normalViewWatchVideoButtonRewardText;
	public Transform normalViewWatchVideoButtonRewardIconTransform;

	public GameObject inProgressViewWatchVideoButton;
	public Text inProgressViewWatchVideoButtonRewardText;

	public AudioClip coinsRewardClip;

	private IBuildingState buildingState;
	private PBConfig.IBuildingConfig buildingConfig;
	/// <summary>
	/// Adds up frame time so that Update does its work about every half second instead of every
	/// frame.
	/// </summary>
	private float updateTime;
	private LockManager lockManager;
	private TakeMeThere takeMeThere;
	private LockItemConfig lockItem;
	private IPlayer player;
	private AdsConfig adsConfig;
	/// <summary>
	/// These four flags are captured in OnShow. The view toggles, Update and RefreshPrices read
	/// these copies, so they stay as they were until OnShow runs again.
	/// </summary>
	private bool hasUpgrade;
	private bool isLocked;
	private bool isUpgradingOrUnderConstruction;
	private bool hasCompletedUpgradeOrConstruction;
	private RemoteAssetLoader remoteAssetLoader;
	/// <summary>
	/// Pending icon loads are kept here so that CleanUnlockIcons can cancel them before they create
	/// children on a panel that is being rebuilt.
	/// </summary>
	private List<RemoteAssetLoader.IRequest<Sprite>> unlockIconsRequests = new List<RemoteAssetLoader.IRequest<Sprite>>(); 
	private UpgradeModalColorSwitcher[] colorSwitchers;
	/// <summary>
	/// Set by the exhibit, parking and lab stats methods to unlockIconsPanel or labLocksPanel.
	/// Loaded icons are parented here, and the parent of this panel is shown or hidden.
	/// </summary>
	private GameObject currentLocksPanel;
	private UIAudioSource uiAudioSource;

	private static Color32 DEFAULT_UNDERLINE_COLOR = new Color32(168, 158, 131, 255);
	private static Color32 LOCKED_UNDERLINE_COLOR = new Color32(235, 228, 195, 255);
	private static Color32 DEFAULT_LEVEL_NUM_COLOR = new Color32(30, 53, 28, 255);
	private static Color32 LOCKED_LEVEL_NUM_COLOR = new Color32(175, 165, 123, 255);

	private ILocalizationManager localizationManager;

	/// <summary>
	/// Resolved once in Awake and reused for zero prices and the collect-time text.
	/// </summary>
	private string FREE_TEXT;
	private string FULL_IN;

	//Rewards for WatchVideo
	private long normalViewWatchVideoRewardAmount;
	/// <summary>
	/// Filled by RefreshPrices and UpdatePrice, and read when a video completes. The video handlers
	/// grant whatever value was last computed.
	/// </summary>
	private long inProgressViewWatchVideoRewardAmountMinutes;

	/// <summary>
	/// Caches the config as well, so later reads skip the state lookup. Call this before the window
	/// is shown.
	/// </summary>
	public void SetBuildingState(IBuildingState buildingState) {
		this.buildingState = buildingState;
		buildingConfig     = buildingState.BuildingConfig;
	}
	
	private void Awake() {
		lockManager         = Singleton<GeneralManager>.Instance.LockManager;
		takeMeThere         = Singleton<GeneralManager>.Instance.TakeMeThere;
		localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;

		FREE_TEXT = localizationManager.getLocalizedText("UPGRADE_FREE");
		FULL_IN   = localizationManager.getLocalizedText("UPGRADE_FULLIN");

		player = Singleton<GeneralManager>.Instance.Player;
		remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		// Passing true includes inactive children, so switchers inside hidden views are also
		// recolored.
		colorSwitchers = GetComponentsInChildren<UpgradeModalColorSwitcher> (true);
		// The ads settings are looked up under the key "Ads". If that entry is not an AdsConfig,
		// the `as` cast leaves adsConfig null.
		adsConfig = ConfigProvider.GetConfig().Get<AdsConfig>() ["Ads"] as AdsConfig;
		uiAudioSource = gameObject.AddComponent<UIAudioSource> ();
	}

	/// <summary>
	/// Can run again while the window is open, since OnVideoCompletedCoins calls it to rebuild
	/// after a reward.
	/// </summary>
	public override void OnShow() {

		// Paired with the removal in OnClose. A touch on the world map closes the pop-up. Removed
		// first, as OnShow also rebuilds the open pop-up.
		WorldmapControls.OnWorldmapTouch -= Close;
		WorldmapControls.OnWorldmapTouch += Close;

		buildingNameLabel.SetTextId(buildingConfig.Name);
		completeBuildingName.SetTextId(buildingConfig.Name);

		hasUpgrade = buildingState.UpgradeAvailable;
		isLocked   = buildingState.IsNextLevelLocked();
		isUpgradingOrUnderConstruction = buildingState.IsUnderConstructionOrUpgrading();
		hasCompletedUpgradeOrConstruction = buildingState.HasCompletedConstructionOrUpgrading();

		//Disable WatchVideoButon by default
		normalViewWatchVideoButton.SetActive (false);

		// Example: when the flags are upgrade available, not locked, not running and not
		// completed, only normalView and pricePanel come on. When the building is locked and not
		// running, lockedView shows without prices. With no upgrade available, not locked and not
		// running, lastLevelView shows. completeView follows only the completed flag.
		upgradingView.SetActive(isUpgradingOrUnderConstruction);
		normalView.SetActive(!isUpgradingOrUnderConstruction && hasUpgrade && !isLocked && !hasCompletedUpgradeOrConstruction);
		lockedView.SetActive(isLocked && !isUpgradingOrUnderConstruction);
		lastLevelView.SetActive(!hasUpgrade && !isLocked && !isUpgradingOrUnderConstruction);
		completeView.SetActive(hasCompletedUpgradeOrConstruction);
		pricePanel.SetActive(!isLocked && !hasCompletedUpgradeOrConstruction && !isUpgradingOrUnderConstruction);
		statsView_1.SetActive(false);
		statsView_2.SetActive(false);
		statsView_3.SetActive(false);
		statsView_4.SetActive(false);
		
		// Level 0 means the building is not built yet, so the button reads as build. The labels
		// show the current and next level, for example "2" and "3". When no upgrade is available,
		// they keep their earlier text.
		if (hasUpgrade) {
			if(buildingState.UpgradeLevel == 0) {
				upgradeButtonText.SetTextId("UPGRADE_BUILDBUTTON");
			} else {
				upgradeButtonText.SetTextId("UPGRADE_UPGRADEBUTTON");
			}

			prevLevelLabel.text = buildingState.UpgradeLevel.ToString();
			nextLevelLabel.text = (buildingState.UpgradeLevel + 1).ToString();
		
		}

		// Cleared so that TakeMeThere cannot act on a lock reason left over from an earlier
		// showing.
		lockItem  = null;
		foreach (UpgradeModalColorSwitcher switcher in colorSwitchers) {
			if(isLocked) {
				switcher.SetColor(defaultLockedColor);
			} else {
				switcher.SetOriginalColor();
			}
		}

		// Locked case: shows the reason, offers the take-me-there button only for building locks,
		// dims the header colors and draws the thumbnail with the sepia material. No prices are
		// filled.
		if (isLocked) {
			lockItem               = buildingState.NextLevelLockReason();
			lockItemReasonLabel.text = lockManager.LockedReasonText(lockItem);
			takeMeThereButton.SetActive(lockManager.IsBuildingLock(lockItem));

			levelSeparationDownImage.color = LOCKED_LEVEL_NUM_COLOR;
			levelSeparationUpImage.color   = LOCKED_LEVEL_NUM_COLOR;
			titleUnderlineImage.color      = LOCKED_UNDERLINE_COLOR;
			leftLevelLabel.color  = LOCKED_LEVEL_NUM_COLOR;
			rightLevelLabel.color = LOCKED_LEVEL_NUM_COLOR;
			toLabel.color		  = LOCKED_LEVEL_NUM_COLOR;
			prevLevelLabel.color  = LOCKED_LEVEL_NUM_COLOR;
			nextLevelLabel.color  = LOCKED_LEVEL_NUM_COLOR;

			thumbnailImage.material        = sepiaMaterial;

		} else {
			// Setting the material to null returns the image to the default UI material after a
			// sepia showing.
			thumbnailImage.material         = null;
			titleUnderlineImage.color       = DEFAULT_UNDERLINE_COLOR;			
			levelSeparationDownImage.color  = DEFAULT_LEVEL_NUM_COLOR;
			levelSeparationUpImage.color    = DEFAULT_LEVEL_NUM_COLOR;
			leftLevelLabel.color   = DEFAULT_LEVEL_NUM_COLOR;
			rightLevelLabel.color  = DEFAULT_LEVEL_NUM_COLOR;
			toLabel.color		   = DEFAULT_LEVEL_NUM_COLOR;
			prevLevelLabel.color   = DEFAULT_LEVEL_NUM_COLOR;
			nextLevelLabel.color   = DEFAULT_LEVEL_NUM_COLOR;

			// Fills the time label once. While the work runs, Update then keeps the remaining time
			// current.
			if (buildingState.IsUnderConstructionOrUpgrading()) {
				remainingTimeLabel.text = Util.SecondsToStringFormat (buildingState.ConstructionRemainingTime (),TimeStringFormatType.ALL, 3);
			}
			else if (buildingState.UpgradeAvailable) {
				upgradeTimeLabel.text = Util.SecondsToStringFormat (buildingState.UpgradeTime,TimeStringFormatType.ALL, 3);
			}

			RefreshPrices();
		}

		UpdateStats ();

		UpdateCompletedCheckMarks();

		// The thumbnail list is indexed by UpgradeLevel. It is cleared first so that an old image
		// never stays up. Example: with 3 thumbnails at level 3, nothing is loaded and the image
		// stays empty.
		thumbnailAsyncImage.Clear();
		if(buildingConfig.UpgradeThumbnails != null && buildingConfig.UpgradeThumbnails.Count > buildingState.UpgradeLevel)
		{
			string thumbnailName = buildingConfig.UpgradeThumbnails[buildingState.UpgradeLevel];
			thumbnailAsyncImage.Load(thumbnailName);
		}
	}

	/// <summary>
	/// Undoes what OnShow set up: the map-touch subscription, the thumbnail and any unlock icons
	/// that are loaded or still pending.
	/// </summary>
	public override void OnClose() {
		WorldmapControls.OnWorldmapTouch -= Close;

		thumbnailAsyncImage.Clear();
		CleanUnlockIcons ();
	}

	private void Update() {
		updateTime += Time.deltaTime;
		// Runs only if the building was running when OnShow last ran. The timer is reset here, so
		// each pass comes at least 0.5 seconds after the last one. Prices are refreshed as well
		// because the fast-finish cost is read again on each pass.
		if(isUpgradingOrUnderConstruction && updateTime > 0.5f) {
			remainingTimeLabel.text = Util.SecondsToStringFormat (buildingState.ConstructionRemainingTime (),TimeStringFormatType.ALL, 3);
			updateTime = 0;
			instantFinishProgressBar.value = buildingState.ConstructionPercentage();

			RefreshPrices();

			if(buildingState.HasCompletedConstructionOrUpgrading()) {
				Close();
			}
		}
	}
		

	public void OnUpgradeButton() {
		// An empty plot starts fixing the ruins instead of an upgrade. The window closes in both
		// cases.
		if (buildingState.IsEmpty())
		{
			buildingState.StartFixingRuins();
		}
		else
			buildingState.Upgrade ();
		Close ();
	}

	/// <summary>
	/// Both finish buttons pass the request on to the building state and then close the window,
	/// whatever the outcome.
	/// </summary>
	public void OnFastFinishButton() {
		buildingState.FastFinish();
		Close();
	}

	public void OnDirectInstantFinish() {
		buildingState.DirectFastFinish ();
		Close ();
	}

	/// <summary>
	/// Handlers are registered before Show, so completion or cancellation reaches this window. With
	/// no video ready, it asks for one to be prepared and shows a temporary notice.
	/// </summary>
	public void OnWatchVideoNormalView() {
		if(Video.IsAvailable ()) {
			Video.OnVideoCompleted += OnVideoCompletedCoins;
			Video.OnVideoCancelled += UnregisterOnVideoCallbacks;
			Video.Show ();
		}
		else {
			PrepareVideo ();
			GenericModalController.CreateTemporary ("ADS_NOVIDEO_POPUP_TITLE", "ADS_NOVIDEO_POPUP_DESC", null, "OK", null, false);
		}
	}

	/// <summary>
	/// Same flow as the normal view, but completion cuts the construction time instead of adding
	/// coins.
	/// </summary>
	public void OnWatchVideoInProgressView() {
		if(Video.IsAvailable ()) {
			Video.OnVideoCompleted += OnVideoCompletedInProgress;
			Video.OnVideoCancelled += UnregisterOnVideoCallbacks;
			Video.Show ();
		}
		else {
			PrepareVideo ();
			GenericModalController.CreateTemporary ("ADS_NOVIDEO_POPUP_TITLE", "ADS_NOVIDEO_POPUP_DESC", null, "OK", null, false);
		}
	}

	/// <summary>
	/// Requests a video only when none is available, so repeated calls do not start extra
	/// preparations.
	/// </summary>
	private void PrepareVideo() {
		if(!Video.IsAvailable()) {
			Video.Prepare ();
		}
	}

	/// <summary>
	/// Plays the coin effect from the reward icon, adds the computed amount of the "regular"
	/// currency to the wallet and plays the coin clip. It then unregisters and calls OnShow, so the
	/// price panel and the watch button reflect the new balance.
	/// </summary>
	private void OnVideoCompletedCoins() {
		PrepareVideo ();
		RectTransform rectTransform = normalViewWatchVideoButtonRewardIconTransform as RectTransform;
		// rect.center is in the rect's local space. TransformPoint turns it into a world position
		// for the effect.
		Vector2 localCenter = rectTransform.rect.center;
		Vector3 position = new Vector3 (localCenter.x, localCenter.y, 0);
		position = rectTransform.TransformPoint (position);

		HUDCollectEffectManager.Create (position, "regular", normalViewWatchVideoRewardAmount, true, true, null);
		player.Wallet.IncEarnedAmount ("regular", normalViewWatchVideoRewardAmount);
		uiAudioSource.audioClip = coinsRewardClip;
		uiAudioSource.Play ();

		UnregisterOnVideoCallbacks ();
		OnShow ();
	}

	/// <summary>
	/// Both completion handlers are removed whichever one was added. In C#, removing a delegate
	/// that is not subscribed does nothing.
	/// </summary>
	private void UnregisterOnVideoCallbacks() {
		Video.OnVideoCompleted -= OnVideoCompletedCoins;
		Video.OnVideoCompleted -= OnVideoCompletedInProgress;
		Video.OnVideoCancelled -= UnregisterOnVideoCallbacks;
	}
	private void OnVideoCompletedInProgress() {
		// Minutes become seconds before they are subtracted. For example, a 5-minute reward takes
		// 300 seconds off the remaining time.
		long secondsToReduceUpgradeTime = inProgressViewWatchVideoRewardAmountMinutes * 60;
		buildingState.SetConstructionRemainingTime(buildingState.ConstructionRemainingTime() - secondsToReduceUpgradeTime);

		// The effect starts at the center of the remaining-time label, which is converted to world
		// space the same way as in the coin reward.
		RectTransform rectTransform = remainingTimeLabel.transform as RectTransform;
		Vector2 localCenter = rectTransform.rect.center;
		Vector3 position = new Vector3 (localCenter.x, localCenter.y, 0);
		position = rectTransform.TransformPoint (position);
		HUDCollectEffectManager.Create (position, "TIME_DIFF_MINS",inProgressViewWatchVideoRewardAmountMinutes, true, false, null);

		//reset the reward time so we don't spam
		inProgressViewWatchVideoRewardAmountMinutes = 0;
		UnregisterOnVideoCallbacks ();
	}

	private void OnVideoCancelled() {
		PrepareVideo ();
	}

	/// <summary>
	/// All six marks are hidden first. Then only the group for this building type is shown, and
	/// only when the work is complete.
	/// </summary>
	private void UpdateCompletedCheckMarks()
	{
		checkMark1_1.SetActive(false);
		checkMark1_2.SetActive(false);
		checkMark1_3.SetActive(false);
		checkMark2_1.SetActive(false);
		checkMark2_2.SetActive(false);
		checkMark3_1.SetActive(false);

		if (hasCompletedUpgradeOrConstruction) {
			BuildingType type = buildingState.BuildingType;
			
			switch (type) {
				case BuildingType.EXHIBIT:
					checkMark1_1.SetActive(true);
					checkMark1_2.SetActive(true);
					checkMark1_3.SetActive(true);
					break;
				
				case BuildingType.PARKING:
					checkMark2_1.SetActive(true);
					checkMark2_2.SetActive(true);
					break;
				
				default:
					checkMark3_1.SetActive(true);
					break;
				
			}
		}

		// Cleared first, so a config with no flavor texts shows an empty line instead of old text.
		completeFlavorText.text = string.Empty;

		if(buildingConfig.CompleteFlavorText != null && buildingConfig.CompleteFlavorText.Count > 0) {
			
			// Flavor text is chosen by UpgradeLevel - 1 and clamped to the list, so level 0 uses the
			// first text and levels beyond the list reuse the final text.
			int index = Mathf.Clamp(GetCompleteFlavorTextConfigIndex(), 0, buildingConfig.CompleteFlavorText.Count - 1);
			completeFlavorText.text = buildingConfig.CompleteFlavorText[index];
			
		}

	}

	/// <summary>
	/// For example, level 1 gives index 0 and level 0 gives -1, which the caller clamps to 0.
	/// </summary>
	private int GetCompleteFlavorTextConfigIndex() {
		return buildingState.UpgradeLevel - 1;
	}

	/// <summary>
	/// Picks the stats layout by building type. The exhibit, parking and lab branches also rebuild
	/// the unlock icons. The bank and generic branches leave them alone.
	/// </summary>
	private void UpdateStats() {
			
		BuildingType type = buildingState.BuildingType;
		
		switch (type) {
			case BuildingType.EXHIBIT:
				UpdateExhibitStats();
				break;
			
			case BuildingType.PARKING:
				UpdateParkingStats();
				break;
			
			case BuildingType.BANK:
				UpdateBankStats();
				break;
		
			case BuildingType.LAB:
				UpdateLabStats();
				break;
			
			default:
				UpdateGenericStats();
				break;
		
		}
	}

	private void UpdateLabStats()
	{
		statsView_4.SetActive(true);
		currentLocksPanel = labLocksPanel;
		UpdateUnlockIcons ();
	}
	
	/// <summary>
	/// Shows capacity instead of income, in short notation. The next index is clamped to the last
	/// entry. For example, at level 1 with 4 entries, the gain is RegularCapacity[2] minus
	/// RegularCapacity[1].
	/// </summary>
	private void UpdateBankStats()
	{
		statsView_3.SetActive(true);
		incomePanel_3.SetActive(false);
		incomeTitleLabel.SetTextId ("UPGRADE_CAPACITY");
		
		BankConfig bankConfig = buildingConfig as BankConfig;
		
		incomePrevLabel_3.text = string.Empty;
		incomeNextLabel_3.text = string.Empty;
		
		if(bankConfig != null) {

			long prevCapacity = (buildingState.UpgradeLevel > 0) ? bankConfig.RegularCapacity[buildingState.UpgradeLevel]:0;

			incomePrevLabel_3.text = Util.NumberToShortNotationFormat(prevCapacity);

			incomeNextLabel_3.text = string.Empty;
			
			if(hasUpgrade) {
				int nextLevel = Mathf.Min(bankConfig.RegularCapacity.Count - 1, buildingState.UpgradeLevel + 1);
				long diff = bankConfig.RegularCapacity[nextLevel] - prevCapacity;
				
				incomeNextLabel_3.text = "+" + Util.NumberToShortNotationFormat(diff);
			}
		}
		
	}

	/// <summary>
	/// The direct cast throws if the config is not an ExhibitConfig. Example: with PicSlots {2, 5,
	/// 9} at level 1, the current count is 2 and the next label reads "+3".
	/// </summary>
	private void UpdateExhibitStats()
	{
		statsView_1.SetActive(true);

		
		ExhibitConfig exhibitConfig = (ExhibitConfig)buildingConfig;
		
		int currentPics = GetCurrentPics ();
		picturesPrevLabel.text = currentPics.ToString();
		picturesNextLabel.text = string.Empty;
		
		extraStatLabel.SetTextId("UPGRADE_CAPTAINSPICS");
		
		
		if(hasUpgrade) {
			int picsDiff           = exhibitConfig.PicSlots[buildingState.UpgradeLevel] - currentPics;
			picturesNextLabel.text = "+" + picsDiff.ToString();
		}
		
		UpdateMaxIncome (incomePrevLabel_1, incomeNextLabel_1, incomeFullTimeText_1);
		
		currentLocksPanel = unlockIconsPanel;
		UpdateUnlockIcons ();
	}
	
	/// <summary>
	/// The entry for level N sits at index N-1, so an unbuilt building (level 0) counts as 0
	/// pictures.
	/// </summary>
	private int GetCurrentPics()
	{
		ExhibitConfig exhibitConfig = (ExhibitConfig)buildingConfig;
		
		return  (buildingState.UpgradeLevel > 0) ? exhibitConfig.PicSlots[buildingState.UpgradeLevel - 1]:0;
		
	}
	
	/// <summary>
	/// Works like the exhibit stats, but uses MaxVisitors through the extra stat labels. The income
	/// goes into the same panel 1 labels.
	/// </summary>
	private void UpdateParkingStats()
	{
		statsView_1.SetActive(true);
		
		ParkingLotConfig parkingLotConfig = (ParkingLotConfig)buildingConfig;
		
		int currentVisitors 			  = GetCurrentVisitors ();
		
		extraStatLabel.SetTextId("UPGRADE_VISITORS");
		extraStatPrevLabel.text = currentVisitors.ToString();
		extraStatNextLabel.text = string.Empty;
		
		if(hasUpgrade) {
			int visitorDiff         = parkingLotConfig.MaxVisitors[buildingState.UpgradeLevel] - currentVisitors;
			extraStatNextLabel.text = "+" + visitorDiff.ToString();
		}
		
		
		UpdateMaxIncome (incomePrevLabel_1, incomeNextLabel_1, incomeFullTimeText_1);
		
		currentLocksPanel = unlockIconsPanel;
		UpdateUnlockIcons ();
		
	}
	
	/// <summary>
	/// Uses the same level-minus-one indexing as GetCurrentPics, so level 0 gives 0 visitors.
	/// </summary>
	private int GetCurrentVisitors()
	{
		ParkingLotConfig parkingLotConfig = (ParkingLotConfig)buildingConfig;
		
		return (buildingState.UpgradeLevel > 0)? parkingLotConfig.MaxVisitors[buildingState.UpgradeLevel - 1]:0;
	}
	
	
	/// <summary>
	/// Other building types show only income, in panel 3, under the max-income title.
	/// </summary>
	private void UpdateGenericStats()
	{
		statsView_3.SetActive(true);
		incomePanel_3.SetActive(true);
		
		incomeTitleLabel.SetTextId ("UPGRADE_MAXINCOME");
		
		UpdateMaxIncome (incomePrevLabel_3, incomeNextLabel_3, incomeFullTimeText_3);
	}

	/// <summary>
	/// Fills the labels only when the config supports collecting. Otherwise both amount labels are
	/// blank and the full-time text keeps its previous value. The collect time is multiplied by 60
	/// before formatting. For example, a value of 30 becomes 1800 seconds.
	/// </summary>
	private void UpdateMaxIncome(Text incomePrevLabel, Text incomeNextLabel, Text incomeFullTimeText) {
		ICollectConfig incomeConfig = buildingConfig as ICollectConfig;
		
		incomePrevLabel.text = string.Empty;
		incomeNextLabel.text = string.Empty;
		
		if(incomeConfig != null) {
			
			long currentCollectAmount = GetCurrentCollectAmount();

			incomePrevLabel.text = currentCollectAmount.ToString();
			incomeNextLabel.text = string.Empty;
			
			if(hasUpgrade) {
				
				long collectDiff = incomeConfig.CollectAmounts[buildingState.UpgradeLevel] - currentCollectAmount;
				incomeNextLabel.text = "+" + collectDiff.ToString();
			}
			
			incomeFullTimeText.text = string.Format("{0} {1}",FULL_IN, Util.SecondsToStringFormat(GetNextCollectTime() * 60, TimeStringFormatType.ALL, 3));
		}
	}

	/// <summary>
	/// Returns 0 when the level is past the end of the list, so the full-time text then shows a
	/// zero duration.
	/// </summary>
	private float GetNextCollectTime() {
		ICollectConfig incomeConfig = buildingConfig as ICollectConfig;
		return buildingState.UpgradeLevel < incomeConfig.CollectTimes.Count ? incomeConfig.CollectTimes[buildingState.UpgradeLevel] : 0;
	}

	/// <summary>
	/// Uses the same level-minus-one indexing: level 0 earns 0, and level N reads
	/// CollectAmounts[N-1].
	/// </summary>
	private long GetCurrentCollectAmount() {
		ICollectConfig collectConfig = buildingConfig as ICollectConfig;
		return (buildingState.UpgradeLevel > 0)? collectConfig.CollectAmounts[buildingState.UpgradeLevel - 1]:0;
	}

	/// <summary>
	/// Uses the lock item saved by the last OnShow. The window closes only when navigation reports
	/// success, so a failed jump leaves the pop-up open.
	/// </summary>
	public void TakeMeThere() {
		bool success = takeMeThere.GoTo(lockItem);
		if (success) {
			Close();
		}
	}

	public void CompleteConstructionOrUpgrade() {
		if(buildingState.HasCompletedConstruction()) {
			buildingState.CompleteConstruction();
		}
		else {
			buildingState.CompleteUpgrade();
		}

		Close();
	}

	/// <summary>
	/// Cancels any earlier loads, then reads the icon names for the current level. If the list is
	/// too short, it logs an error and hides the panel's parent. Otherwise, each name is localized
	/// and loaded at the highest priority, and the request is kept so it can be cancelled.
	/// </summary>
	private void UpdateUnlockIcons()
	{
		CleanUnlockIcons ();

		IList<string> icons = null;
		if (buildingConfig.UnlockIcons != null)
		{
			if(buildingConfig.UnlockIcons.Count <= buildingState.UpgradeLevel){
				Debug.LogError("UpgradeModalController: There is no unlock icon info for "+buildingConfig.Uid+" for level "+buildingState.UpgradeLevel);
			}else{
				icons = buildingConfig.UnlockIcons[buildingState.UpgradeLevel].Icons;
			}
		}
		
		if(icons != null) {
			
			currentLocksPanel.transform.parent.gameObject.SetActive(true);
			
			foreach (var iconName in icons) 
			{
				string localizedIconName = localizationManager.GetLocalizedFilename(iconName);
				unlockIconsRequests.Add(remoteAssetLoader.LoadImageAsync<Sprite>(localizedIconName, OnUnlockThumbnailLoaded, AssetDownloadManager.Priority.HIGHEST, null));
			}
		} else {
			currentLocksPanel.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Called once per loaded icon. It adds an Image child that keeps the sprite's aspect ratio.
	/// Passing false to SetParent keeps local transform values. Children appear in the order the
	/// loads finish.
	/// </summary>
	private void OnUnlockThumbnailLoaded(UnityEngine.Object asset) {

		Sprite thumbnailSprite = asset as Sprite;
		
		GameObject nextThumbnail = new GameObject("UnlockThumbnail");
		Image thumbnailImg = nextThumbnail.AddComponent<Image>();
		thumbnailImg.sprite = thumbnailSprite;
		thumbnailImg.preserveAspect = true;
		
		nextThumbnail.transform.SetParent(currentLocksPanel.transform, false);
	}

	/// <summary>
	/// Cancelling first stops late callbacks from adding icons. Destroy in Unity is deferred, so
	/// the old children stay until the end of the frame.
	/// </summary>
	private void CleanUnlockIcons ()
	{
		foreach (RemoteAssetLoader.IRequest<Sprite> request in unlockIconsRequests) {
			request.Cancel();
		}

		unlockIconsRequests.Clear ();

		if (currentLocksPanel != null) {
			foreach (Transform child in currentLocksPanel.transform) {
				Destroy (child.gameObject);
			}
		}
	}

	/// <summary>
	/// Hides both price panels first, so only the relevant one shows. Reward example: a 3600-second
	/// upgrade is 60 minutes, and at 10 percent with a cap of 30 that gives 6 minutes. A 300-second
	/// upgrade gives 0.5, which is cut to 0 and raised to the minimum of 1.
	/// </summary>
	private void RefreshPrices() {
		ClearPrices ();

		if (isUpgradingOrUnderConstruction) {
			long price = buildingState.FastFinishPrice;
			instantFinishPrice.text = price > 0?Util.FormatCurrency(price):FREE_TEXT;

			// set the amounts for rewards if the ad is finished.
			if(buildingState.ConstructionRemainingTime() > 0)
			{
				// minutes
				float upgradeTimeMinutes = buildingState.UpgradeTime / 60f;
				inProgressViewWatchVideoRewardAmountMinutes =  (long)Mathf.Max(1,Mathf.Min((int)(adsConfig.UpgradeTimeRewardPercentageVideo/100.0 * upgradeTimeMinutes), adsConfig.MaxUpgradeTimeMinutesRewardVideo));
				inProgressViewWatchVideoButtonRewardText.text = string.Format(localizationManager.getLocalizedText("GENERIC_WATCHVIDEO_REWARD"), inProgressViewWatchVideoRewardAmountMinutes);

				inProgressViewWatchVideoButton.SetActive(player.AdsEnabled);
			}

		} else if (hasUpgrade) {
			// Without a running construction, it shows the upgrade cost whenever one is available.
			UpdatePrice (buildingState.UpgradePrice);
		}
	}

	/// <summary>
	/// Wallet currencies fill the coins panel and all others fill the resource panel. With two
	/// currencies of the same kind, the later one overwrites the earlier. Reward example: price
	/// 1000, balance 400 and 20 percent give min(200, 600) = 200. With a balance of 900 it gives
	/// min(200, 100) = 100.
	/// </summary>
	private void UpdatePrice(Price price) {
		foreach (string currency in price.Currencies.Keys) {

			string iconName = Util.GetIconForCurrency(currency);

			if (player.Wallet.IsWalletCurrency (currency)) {
				coinsIcon.sprite = Resources.Load<Sprite> (iconName);

				long amount = price.Currencies[currency];

				coinsAmount.text = amount > 0?Util.FormatCurrency(amount):FREE_TEXT;

				// set the amounts for rewards if the ad is finished.
				if(currency.Equals("regular"))
				{
					long playerAmount = player.Wallet.GetAmount(currency);
					// The amount we need to add
					// is the bonus percentage of the amount, but up to the coins missing
					if(amount > playerAmount)
					{
						normalViewWatchVideoRewardAmount = (long)Mathf.Min((float)(adsConfig.UpgradeCoinsRewardPercentageVideo/100.0) * amount, amount - playerAmount);
						normalViewWatchVideoButtonRewardText.text = string.Format("+{0}", normalViewWatchVideoRewardAmount);

						normalViewWatchVideoButton.SetActive(player.AdsEnabled);
					}
				}

				coinsPanel.SetActive(true);
				coinsAmount.gameObject.SetActive(true);
			}
			else {
				resourceIcon.sprite = Resources.Load<Sprite>(iconName);

				long amount = price.Currencies[currency];

				resourceAmount.text = amount > 0?Util.FormatCurrency(amount):FREE_TEXT;

				resourcePanel.SetActive(true);
				resourceAmount.gameObject.SetActive(true);
			}

		}

	}

	/// <summary>
	/// Hides both panels and their amount labels. UpdatePrice shows again only the ones the price
	/// uses.
	/// </summary>
	private void ClearPrices() {
		coinsPanel.SetActive(false);
		coinsAmount.gameObject.SetActive(false);

		resourcePanel.SetActive(false);
		resourceAmount.gameObject.SetActive(false);
	}
}
