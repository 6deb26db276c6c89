using System.Collections;

/// <summary>
/// The player's vehicles (saved in PBPlayer.Vehicles) and their configs.
/// </summary>
public class VehicleManager : IVehicleManager
{
	private IPlayer player;
	private IDictionary vehicleConfigs;

	public VehicleManager(IPlayer player, IDictionary vehicleConfigs)
	{
		this.player = player;
		this.vehicleConfigs = vehicleConfigs;
	}
}
