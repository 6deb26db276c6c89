/// <summary>
/// The window that offers what the player lacks to pay a price.
/// </summary>
public class NotEnoughController : WindowController
{
	/// <summary>
	/// Called once the missing resources are bought, to try again what needed them.
	/// </summary>
	public delegate void ResourcePurchasedCallback();
}
