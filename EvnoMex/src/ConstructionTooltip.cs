/*
 * Shows a floating tooltip above a building while it is being constructed or upgraded.
 * SetBuildingState must be called before Start, because Start reads the state without a null
 * check. Start fills the labels and the region image only when the building is under construction,
 * and it subscribes to the building's finish event. Update refreshes the time, progress and
 * fast-finish price about every half second, and LateUpdate turns the panel toward the main
 * camera. The finish event destroys the tooltip, and OnDestroy removes the subscription.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using MinoVo;

public class ConstructionTooltip : MonoBehaviour {
	private IBuildingState buildingState;  
	private PBConfig.IBuildingConfig buildingConfig;

	public Transform regionImageAnchor;

	public Slider progressBar;
	public Text titleLabel;
	public Text timeLeftLabel;
	public Text instantFinishLabel;

	private float updateTime;

	public void SetBuildingState(IBuildingState buildingState) {
		this.buildingState = buildingState;
		this.buildingConfig = buildingState.BuildingConfig;
	}

	// Use this for initialization
	private void Start () {
		// For a finished building, Start skips setup and subscribes to nothing, so
		// OnConstructionFinished will never destroy this tooltip.
		if (buildingState.IsUnderConstructionOrUpgrading()) { 
			buildingState.OnConstructionFinished += OnConstructionFinished;

			titleLabel.text = Singleton<GeneralManager>.Instance
				.LocalizationManager.getLocalizedText(buildingConfig.Name);

			timeLeftLabel.text = Util.SecondsToStringFormat(buildingState
				.ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);

			instantFinishLabel.text = buildingState.FastFinishPrice.ToString();

			progressBar.value = buildingState.ConstructionPercentage();

			// Set the region
			String regionImageName = buildingState.GetRegionImage();
			GameObject regionImagePrefab = Resources.Load<GameObject>(regionImageName);
			GameObject regionImage = Instantiate(regionImagePrefab);
			regionImage.transform.SetParent(regionImageAnchor, false);
		}
	}

	// LIFE CYCLE METHODS
	/////////////////////
	private void Update() {
		// Frame time accumulates here, and the labels are rewritten only once the total passes 0.5
		// s; the counter then restarts at zero.
		updateTime += Time.deltaTime;

		if (buildingState != null &&
		    updateTime > 0.5f) {

			timeLeftLabel.text = Util.SecondsToStringFormat(buildingState
			                     .ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);

			progressBar.value = buildingState.ConstructionPercentage();

			long price = buildingState.FastFinishPrice;
			// A price of zero or less shows the localized UPGRADE_FREE text instead of a formatted
			// amount.
			instantFinishLabel.text = price > 0 ? Util.FormatCurrency(price) : Singleton<GeneralManager>.Instance
				.LocalizationManager.getLocalizedText("UPGRADE_FREE");
			updateTime = 0;
		}
	}

	private void LateUpdate() {
		if (Camera.main != null) {
			// Setting the panel's forward to the camera's forward keeps the text facing the camera
			// however the view rotates.
			this.transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
		}
	}

	// GAMEPLAY METHODS
	///////////////////
	private void OnConstructionFinished(IBuildingState buildingState) {
		UnityEngine.Object.Destroy(this.gameObject);
	}

	private void OnDestroy() {
		if (this.buildingState != null) {
			this.buildingState.OnConstructionFinished -= OnConstructionFinished;
		}
	}

	public void InstantFinish() {
		buildingState.FastFinish();
	}
}
