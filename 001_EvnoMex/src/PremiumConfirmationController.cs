/// <summary>
/// The window that asks the player to confirm spending premium currency.
/// </summary>
public class PremiumConfirmationController : WindowController
{
	public delegate void ConfirmCallback();
	public delegate void CancelCallback();
}
