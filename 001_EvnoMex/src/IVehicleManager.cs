public interface IVehicleManager
{
}
