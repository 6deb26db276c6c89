/// <summary>
/// The parking lot's building state.
/// </summary>
public class ParkingLotState : BuildingState
{
	private const string CONTEXT_MENU_PREFAB = "ParkingLot_Context_P";

	/// <summary>
	/// Uses GeneralManager's shared LockManager and LocalNotificationManager and the PARKING type.
	/// The other arguments come from the inherited state's fields.
	/// </summary>
	protected override Building CreateBuilding()
	{
		return new Building(config, museum, player, gameObject.name, uniqueId, this, playerManager,
			Singleton<GeneralManager>.Instance.LockManager, buildingManager,
			Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, global::BuildingType.PARKING);
	}

	protected override string GetContextMenuPrefab()
	{
		return CONTEXT_MENU_PREFAB;
	}

	protected override void ShowContextMenu()
	{
		// Shows the parking lot prefab at the position the base state gives, passing this state
		// along to the menu.
		contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
	}
}
