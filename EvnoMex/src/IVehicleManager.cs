/// <summary>
/// Empty interface with no members to implement.
/// </summary>
public interface IVehicleManager
{
}
