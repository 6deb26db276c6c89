/// <summary>
/// The debug window over the world map.
/// </summary>
public class DebugController : WindowController
{
	/// <summary>
	/// These fields are set only by Init and stay null until it runs.
	/// </summary>
	private IPlayer player;
	private IMuseum museum;
	private IPlayerManager playerManager;
	private ILockManager lockManager;
	private WorldDropsManager dropManager;

	/// <summary>
	/// Keeps references to the services passed in, without copying them or checking them for null.
	/// </summary>
	public void Init(IPlayer player, IMuseum museum, IPlayerManager playerManager, ILockManager lockManager, WorldDropsManager dropManager)
	{
		this.player = player;
		this.museum = museum;
		this.playerManager = playerManager;
		this.lockManager = lockManager;
		this.dropManager = dropManager;
	}
}
