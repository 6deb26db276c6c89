/*
 * Lab building menu. The build button closes the menu, then opens the lab menu for the Lab of the
 * LabState cast in SetBuildingState.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabContextMenu : ContextMenuController {
	// UI VARIABLES
	///////////////
	public Button buildButton;
	
	// LOCAL VARIABLES
	//////////////////
	private LabState labState;
	
	
	// LIFE CYCLE METHODS
	/////////////////////
	private void Awake() {
		
	}
	
	// DISPLAY METHODS
	//////////////////
	public override void SetBuildingState(BuildingState buildingState) {
		base.SetBuildingState(buildingState);
		
		labState = (LabState)buildingState;
	}
	
	public void OnBuildButton() {
		OnCloseButton();

        dialogModalManager.ShowLabMenu(labState.Lab, null);
	}
}
