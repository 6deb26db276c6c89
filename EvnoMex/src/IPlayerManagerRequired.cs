/// <summary>
/// Setter through which a component receives the player manager.
/// </summary>
public interface IPlayerManagerRequired
{
	void SetPlayerManager(IPlayerManager playerManager);
}
