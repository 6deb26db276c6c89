/// <summary>
/// An exhibit of the museum, where tours start and whose album holds the pictures taken.
/// </summary>
public class Exhibit : Building
{
	public Exhibit(IConfig config, IMuseum museum, IPlayer player, string name, string uniqueId, BuildingState buildingState,
		IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager,
		LocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType)
		: base(config, museum, player, name, uniqueId, buildingState, playerManager, lockManager, buildingManager,
			localNotificationManager, localizationManager, buildingType)
	{
	}
}
