/// <summary>
/// Why a construction or upgrade did or did not start.
/// </summary>
public enum StartUpgradeResult
{
	SUCCESS,
	NOT_AVAILABLE,
	LOCKED,
	NO_WORKERS_AVAILABLE,
	NOT_ENOUGH_MONEY
}
