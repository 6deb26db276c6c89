/*
 * Shows the popup for a selected building. The manager first injects itself and the dialog
 * manager. SetBuildingState then stores the building and its optional BuildingCollect component,
 * and Show is called after that. Show decides whether collecting and upgrading are offered, tints
 * the buttons, subscribes to the building's finish event and picks the normal or upgrading view.
 * Update polls every half second to refresh upgrade progress and the collectable amount. Close
 * re-enables the building's tooltips and unsubscribes. Subclasses override SetBuildingState and
 * add button callbacks for building-specific actions.
 */
using UnityEngine;
using UnityEngine.UI;

using MinoVo;

public class ContextMenuController : MonoBehaviour, IContextMenu, IContextMenuManagerRequired, IDialogModalManagerRequired {
	public Text nameText;
	public Transform regionImageAnchor;
	public Button collectButton;
	public Button upgradeButton;

	public GameObject collectTextPanel;
	public Text collectText;

	public Text upgradeName;
	public Text upgradeRemainingTimeText;
	public Slider upgradeProgress;
	public GameObject normalView;
	public GameObject upgradingView;

	public Image blueRibbonLeft;
	public Image blueRibbonRight;

	protected IDialogModalManager dialogModalManager;
	private IContextMenuManager contextManager;
	private BuildingState buildingState;
	private BuildingCollect buildingCollect;

	/// <summary>
	/// Accumulated frame time that limits Update to roughly two refreshes per second.
	/// </summary>
	private float secondsCounter;

	// can collect reward
	private bool canCollect;

	// check max level reached
	private bool maxLevelReached;

	// is upgrading
	private bool isUpgrading;

	// LIFE CICLE METHODS
	/////////////////////
	private void Start() {
		secondsCounter = 0f;
	}

	private void OnDestroy() {
		dialogModalManager = null;
		contextManager = null;
		buildingState = null;
		buildingCollect = null;
	}

	// SETUP METHODS
	////////////////
	public virtual void Show() {

		if (collectText != null) {
			collectText.text = string.Empty;
		}

		isUpgrading = false;
		if (buildingState != null) {
			isUpgrading = buildingState.IsUnderConstructionOrUpgrading();
			// Show and Close must be paired: each Show adds this handler once more, and only Close
			// removes it.
			buildingState.OnConstructionFinished += OnConstructionFinished;
		}

		// Setup contextual actions
		UpdateCollectAmount();
		// Without a building state, collecting defaults to allowed; with one, it requires a
		// finished building that is not upgrading.
		canCollect = true;
		if (collectButton != null) {
			if (buildingState != null) {
				canCollect = !buildingState.IsUnderConstructionOrUpgrading() && buildingState.IsFinished();
			}

			collectButton.interactable = canCollect;
			// The text panel is first shown whenever collecting is allowed, then hidden again
			// below if the current amount is zero.
			collectTextPanel.SetActive(canCollect);
			if (canCollect) {
				long collectAmt = buildingCollect != null ? buildingCollect.CollectAmount() : 0;
				collectTextPanel.SetActive(collectAmt > 0);
				// A zero amount only greys the button; it stays interactable, because interactable
				// was set from canCollect alone.
				SetButtonState(collectButton, collectAmt > 0);
			}
		}
		
		maxLevelReached = false;
		if (upgradeButton != null) {
			if (buildingState != null) {
				// maxLevelReached mirrors a false UpgradeAvailable; the upgrade button is greyed
				// but stays clickable, and OnUpgradeButton handles that case.
				maxLevelReached = !buildingState.UpgradeAvailable;
			}
			SetButtonState(upgradeButton, !maxLevelReached);
		}
		
		this.gameObject.SetActive(true);

		UpdateInProgress();
		UpdateRegionTitle();
	}

	public virtual void Close() {
		if (buildingState != null) {
			// Restores the tooltips that ContextMenuManager hid when it opened this menu.
			buildingState.EnableTooltips();
		}

		this.gameObject.SetActive(false);

		if (buildingState != null) {
			this.buildingState.OnConstructionFinished -= OnConstructionFinished;
		}
	}

	protected virtual void UpdateInProgress() {
		// Exactly one of the two views is active, chosen by isUpgrading.
		normalView.SetActive(!isUpgrading);
		upgradingView.SetActive(isUpgrading);

		if (isUpgrading) {
			if (upgradeName != null) {
				upgradeName.text = Singleton<GeneralManager>.Instance
					.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name);
			}

			if (upgradeRemainingTimeText != null) {
				upgradeRemainingTimeText.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);
			}

			if (upgradeProgress != null) {
				upgradeProgress.value = buildingState.ConstructionPercentage();			
			}
		}
		else if (nameText != null) {
			// The name is written only in the non-upgrading branch and only when nameText is
			// assigned; buildingState must be set by now.
			nameText.text = Singleton<GeneralManager>.Instance
				.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name);

			// Adjust blue ribbon background positions
			if (blueRibbonLeft != null && blueRibbonRight != null) {		
				int nameLength = nameText.text.Length;
				Vector2 size = blueRibbonLeft.rectTransform.sizeDelta;
				float baseWidth = 849.6f;  
				int widthPerTwoChars = 150;
				// Width grows by 150 for every two characters, using integer division, so an odd
				// last character adds nothing; a 7-character name gives 849.6 + 3 * 150 = 1299.6.
				int extraSize = (nameLength/2)*widthPerTwoChars;
				float newWidth = baseWidth + extraSize;
				size = blueRibbonLeft.rectTransform.sizeDelta;
				size.x = newWidth;
				blueRibbonLeft.rectTransform.sizeDelta = size;
				size = blueRibbonRight.rectTransform.sizeDelta;
				size.x = newWidth;
				blueRibbonRight.rectTransform.sizeDelta = size;
			}
		}
	}

	// LIFE CICLE METHODS
	/////////////////////
	private void Update() {
		secondsCounter += Time.deltaTime;
		// Resetting to zero rather than subtracting drops any overshoot, so refreshes are at least
		// half a second apart.
		if (secondsCounter > 0.5f) {
			secondsCounter = 0;
			if (isUpgrading) {
				if (upgradeRemainingTimeText != null) {
					upgradeRemainingTimeText.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);
				}
				if (upgradeProgress != null) {
					upgradeProgress.value = buildingState.ConstructionPercentage();			
				}

				// Check if upgrade finished while the menu was open
				if (buildingState.HasCompletedConstructionOrUpgrading()) {
					isUpgrading = false;
					SetButtonState(upgradeButton, false);
					UpdateInProgress();
				}
			}

			// canCollect is fixed when Show runs, so the amount refreshes here only if collecting
			// was allowed at opening.
			if (canCollect) {
				UpdateCollectAmount();
			}
		}
	}

	// SETTER METHODS
	/////////////////
	public virtual void SetBuildingState(BuildingState buildingState) {
		this.buildingState = buildingState;
		// BuildingCollect is optional; when the building has none, buildingCollect stays null, and
		// every collect path checks for that.
		this.buildingCollect = buildingState.gameObject.GetComponent<BuildingCollect>();
	}

	public void SetDialogModalManager(IDialogModalManager manager) {
		this.dialogModalManager = manager;
	}

	public void SetContextMenuManager(IContextMenuManager contextManager) {
		this.contextManager = contextManager;
	}

	// UI CALLBACK METHODS
	//////////////////////
	public void OnCloseButton() {
		buildingState.EnableTooltips();
		contextManager.CloseContextMenu();
	}

	public virtual void OnUpgradeButton() {
		// The menu is closed first, so it stays closed even when the method returns early below.
		OnCloseButton();

		// When HasCompletedConstructionOrUpgrading is true, nothing happens beyond closing the
		// menu.
		if (buildingState.HasCompletedConstructionOrUpgrading()) {
			return;
		}

		if (!maxLevelReached) {
			dialogModalManager.ShowUpgradeModal(buildingState);

		} else {
			// The localized FLEETING_MAX_LEVEL template receives the localized building name as
			// its first format argument.
			string message = string.Format(Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("FLEETING_MAX_LEVEL"), Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name));
		
			NotificationCenter.TriggerOnFloatingText(message);
		}
	}

	public virtual void OnCollectButton() {

		// Without a BuildingCollect component, the button does nothing and does not close the menu
		// either.
		if (buildingCollect != null) {
			buildingCollect.CollectNow();
			OnCloseButton();
		}

	}

	// HELPER METHODS
	/////////////////
	private void UpdateCollectAmount() {

		// Update collect amount in UI
		if (buildingState != null && !buildingState.IsUnderConstructionOrUpgrading() &&
		    buildingCollect != null && collectText != null) {
			// Runs only for a building that is not upgrading and has both a collect component and
			// a text label; otherwise the panel keeps its previous state.
			long collectAmt = buildingCollect.CollectAmount();

			// enable collect button, if previously disabled
			if (!collectTextPanel.activeSelf && collectAmt > 0) {
				// An inactive panel with a positive amount means the button was greyed earlier, so
				// it is tinted white again here.
				SetButtonState(collectButton, true);
			}

			if (collectAmt > 0) {
				collectTextPanel.SetActive(true);
				collectText.text = "+" + buildingCollect.CollectAmount().ToString(); 
			}
			else {
				collectTextPanel.SetActive(false);
			}
		}
	}

	private void UpdateRegionTitle() {
		// Remove previous image
		if (regionImageAnchor.childCount > 0) {
			// Only the first child is removed, and Destroy takes effect at the end of the frame,
			// so the old and new images coexist for that frame.
			GameObject previousImage = regionImageAnchor.GetChild(0).gameObject; 
			Destroy(previousImage);
		}
		
		// Set the new one
		string regionImageName = buildingState.GetRegionImage();
		GameObject regionImagePrefab = Resources.Load<GameObject>(regionImageName);
		GameObject regionImage = Instantiate(regionImagePrefab);
		regionImage.transform.SetParent(regionImageAnchor, false);
	}

	private void OnConstructionFinished(IBuildingState buildingState) {
		// Called by the building's finish event; it switches back to the normal view without
		// changing any button tint.
		isUpgrading = false;
		UpdateInProgress();
	}

	private void SetButtonState(Button button, bool enabled) {
		// Inactive child images are included too; only their colour changes, and the button's
		// interactable flag is left alone.
		Image[] images = button.GetComponentsInChildren<Image>(true);
		
		foreach (var image in images) {
			image.color = enabled ? Color.white : Color.gray;
		}	
	}
}
