/// <summary>
/// The lab's building state; its context menu opens the lab's camera upgrades.
/// </summary>
public class LabState : BuildingState
{
	/// <summary>
	/// Prefab name passed to the context menu manager.
	/// </summary>
	private const string CONTEXT_MENU_PREFAB = "Lab_Context_P";

	/// <summary>
	/// Holds only while building is the Lab that CreateBuilding returns; otherwise the cast throws.
	/// </summary>
	public Lab Lab
	{
		get { return (Lab)building; }
	}

	/// <summary>
	/// global:: selects the top-level BuildingType type, not a member of that name.
	/// </summary>
	protected override Building CreateBuilding()
	{
		return new Lab(config, museum, player, gameObject.name, uniqueId, this, playerManager,
			Singleton<GeneralManager>.Instance.LockManager, buildingManager,
			Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, global::BuildingType.LAB);
	}

	protected override string GetContextMenuPrefab()
	{
		return CONTEXT_MENU_PREFAB;
	}

	protected override void ShowContextMenu()
	{
		contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
	}
}
