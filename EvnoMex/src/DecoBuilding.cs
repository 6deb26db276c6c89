/// <summary>
/// A decoration: placed finished, never built.
/// </summary>
public class DecoBuilding : Building
{
	/// <summary>
	/// Passes every argument straight to Building, including the caller's buildingType, and adds
	/// nothing. A decoration therefore behaves as Building's base logic does for that type.
	/// </summary>
	public DecoBuilding(IConfig config, IMuseum museum, IPlayer player, string name, string uniqueId, BuildingState buildingState,
		IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager,
		LocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType)
		: base(config, museum, player, name, uniqueId, buildingState, playerManager, lockManager, buildingManager,
			localNotificationManager, localizationManager, buildingType)
	{
	}
}
