/// <summary>
/// The lab, where the cameras are upgraded.
/// </summary>
public class Lab : Building
{
	/// <summary>
	/// Adds nothing to Building: each argument is passed on in the same order, and
	/// LabState.CreateBuilding supplies the LAB building type and GeneralManager's lock and
	/// notification managers.
	/// </summary>
	public Lab(IConfig config, IMuseum museum, IPlayer player, string name, string uniqueId, BuildingState buildingState,
		IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager,
		LocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType)
		: base(config, museum, player, name, uniqueId, buildingState, playerManager, lockManager, buildingManager,
			localNotificationManager, localizationManager, buildingType)
	{
	}
}
