/// <summary>
/// The explorer's building, where friends' museums are visited.
/// </summary>
public class ExplorerBuilding : Building
{
	/// <summary>
	/// Unlike DecoBuilding and Exhibit, this takes no type argument: the base constructor always
	/// receives BuildingType.EXPLORER. The other shared arguments are passed through in the same
	/// order.
	/// </summary>
	public ExplorerBuilding(IConfig config, IMuseum museum, IPlayer player, string name, string uniqueId, BuildingState buildingState,
		IPlayerManager playerManager, ILockManager lockManager, IRPCService rpcService, ITimeManager timeManager,
		IBuildingManager buildingManager, LocalNotificationManager localNotificationManager, ILocalizationManager localizationManager)
		: base(config, museum, player, name, uniqueId, buildingState, playerManager, lockManager, buildingManager,
			localNotificationManager, localizationManager, BuildingType.EXPLORER)
	{
	}
}
