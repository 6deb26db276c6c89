/// <summary>
/// The player's tickets, a currency of the wallet.
/// </summary>
public class TicketManager
{
	private IPlayer player;

	public TicketManager(IPlayer player)
	{
		this.player = player;
	}

	public long Tickets
	{
		get { return player.Wallet.GetAmount("tickets"); }
	}
}
