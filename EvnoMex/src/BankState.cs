/// <summary>
/// The bank's building state. It is saved as the museum's bank, whose upgrade level sets how much
/// regular currency the player can hold.
/// </summary>
public class BankState : BuildingState
{
	private const string CONTEXT_MENU_PREFAB = "Bank_Context_P";

	protected override Building CreateBuilding()
	{
		return new Building(config, museum, player, gameObject.name, uniqueId, this, playerManager,
			Singleton<GeneralManager>.Instance.LockManager, buildingManager,
			Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, global::BuildingType.BANK);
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
