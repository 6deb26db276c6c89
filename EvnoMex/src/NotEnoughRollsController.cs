/// <summary>
/// Tells the player that no film rolls are left for what they wanted to do.
/// </summary>
public class NotEnoughRollsController : WindowController
{
	/// <summary>
	/// Called once rolls are bought, to try again what needed them.
	/// </summary>
	public delegate void ResourcePurchasedCallback();

	private IConfig config;
	private IPlayerManager playerManager;
	private ResourcePurchasedCallback callback;
	private string itemUid;

	public void Init(IConfig config, IPlayerManager playerManager)
	{
		this.config = config;
		this.playerManager = playerManager;
	}

	public void SetItemUid(string itemUid)
	{
		this.itemUid = itemUid;
	}

	public void SetCallback(ResourcePurchasedCallback callback)
	{
		this.callback = callback;
	}
}
