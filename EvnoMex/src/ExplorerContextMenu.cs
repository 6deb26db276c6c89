/*
 * Explorer building menu. Visit and favorites close the menu, then open the matching modal for the
 * ExplorerState cast in SetBuildingState; gifts only closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplorerContextMenu : ContextMenuController {

	public Button giftsButton;
	public Button visitButton;
	public Button favoritesButton;
	
	private ExplorerState explorer;
	
	private void Awake() {

	}
	
	// SETUP METHODS
	////////////////
	public override void SetBuildingState(BuildingState buildingState) {
		base.SetBuildingState(buildingState);
		explorer = (ExplorerState)buildingState;
	}

	// UI CALLBACK METHODS
	//////////////////////
	public void OnGiftsButton() {
		OnCloseButton();
	}

	public void OnVisitButton() {
		OnCloseButton();

		dialogModalManager.ShowExplorerVisitModal(explorer);
	}

	public void OnFavoritesButton() {
		OnCloseButton();

		dialogModalManager.ShowExplorerFavoritesModal(explorer);
	}
}
