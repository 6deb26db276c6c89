using UnityEngine;

/// <summary>
/// The HUD's counters of regular and premium currency, tickets and museum value. Once set dirty,
/// each counts to its new amount at the end of the frame.
/// </summary>
public class MuseumHUDTickersController : MonoBehaviour
{
	public SimpleTicker regularTicker;
	public SimpleTicker premiumTicker;
	public SimpleTicker ticketsTicker;
	public SimpleTicker museumValueTicker;

	private IMuseum museum;
	private IWalletManager walletManager;
	private TicketManager ticketManager;
	private bool dirty;

	public void Init(IMuseum museum, IWalletManager walletManager, TicketManager ticketManager)
	{
		this.museum = museum;
		this.walletManager = walletManager;
		this.ticketManager = ticketManager;
		regularTicker.baseAmount = regularTicker.newAmount = walletManager.GetAmount("regular");
		premiumTicker.baseAmount = premiumTicker.newAmount = walletManager.GetAmount("premium");
		ticketsTicker.baseAmount = ticketsTicker.newAmount = ticketManager.Tickets;
		museumValueTicker.baseAmount = museumValueTicker.newAmount = museum.Value;
	}

	public void SetTickersDirty()
	{
		dirty = true;
	}

	void LateUpdate()
	{
		if (dirty)
		{
			dirty = false;
			CountTo(regularTicker, walletManager.GetAmount("regular"));
			CountTo(premiumTicker, walletManager.GetAmount("premium"));
			CountTo(ticketsTicker, ticketManager.Tickets);
			CountTo(museumValueTicker, museum.Value);
		}
	}

	private static void CountTo(SimpleTicker ticker, long amount)
	{
		if (ticker.newAmount != amount)
		{
			ticker.newAmount = amount;
			ticker.StartCounting();
		}
	}
}
