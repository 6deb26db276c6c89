/*
 * Context menu for an exhibit building, adding tour and gallery actions and two badges.
 * SetBuildingState casts the state to ExhibitState, so this menu must only receive exhibits; it
 * also sets the badges once per assignment. The gallery opens on the animal given by
 * SetGalleryDefaultAnimal, if that was called beforehand.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExhibitContextMenu : ContextMenuController {
	public Button tourButton;
	public Button galleriaButton;
	public Button itemsButton;

	public GameObject badges;
	public GameObject newBadge;
	public GameObject slotInBadge;

	private ExhibitState exhibit;

	// The animal to show when the user clicks on the gallery
	private string galleryDefaultAnimal;


	// SETUP METHODS
	////////////////
	public override void SetBuildingState(BuildingState buildingState) {
		base.SetBuildingState(buildingState);
		exhibit = (ExhibitState)buildingState;

		SetupBadges();
	}

	// UI CALLBACK METHODS
	//////////////////////
	public void OnStartTourButton() {
		dialogModalManager.ShowLevelSelectionModal(exhibit.BuildingConfig.Uid, string.Empty);

		OnCloseButton();
	}
	
	public void OnGalleriaButton() {
		dialogModalManager.ShowAlbumCollection(exhibit.BuildingConfig.Uid, galleryDefaultAnimal, 0);
		
		OnCloseButton();
	}
	
	public void OnItemsButton() {
	}

	// SETTER METHODS
	/////////////////
	public void SetGalleryDefaultAnimal(string animalUid) {
		this.galleryDefaultAnimal = animalUid;
	}

	// HELPER METHODS
	/////////////////
	private void SetupBadges() {
		bool hasUnlockedNewSlot = exhibit.HasUnlockedNewSlots();
		bool hasFillNewPictures = exhibit.HasFillNewPictures(); 

		// The slot badge appears only for new pictures without new slots, so the new-slot badge
		// takes precedence when both apply.
		slotInBadge.SetActive(hasFillNewPictures && !hasUnlockedNewSlot);
		newBadge.SetActive(hasUnlockedNewSlot);
	}
}
