/// <summary>
/// The Ferris Wheel: shown at login while the wheel can be played today or re-spins earned by
/// golden ticket pictures wait.
/// </summary>
public class FerrisWheelController : WindowController
{
	private FerrisWheelManager ferrisWheelManager;
	private MuseumHUD museumHUD;
	private ArchipelagoHUD archipelagoHUD;

	public void Init(IPlayerManager playerManager, IPlayer player, FerrisWheelManager ferrisWheelManager, MuseumHUD museumHUD, ArchipelagoHUD archipelagoHUD)
	{
		this.ferrisWheelManager = ferrisWheelManager;
		this.museumHUD = museumHUD;
		this.archipelagoHUD = archipelagoHUD;
	}

	public bool ShouldShow()
	{
		return !ferrisWheelManager.PlayedToday() || GoldenTicketPicSloted();
	}

	public bool GoldenTicketPicSloted()
	{
		return ferrisWheelManager.HasReSpins();
	}

	public void ForceReSpin()
	{
		ferrisWheelManager.NewSpin();
	}

	public override void OnShow()
	{
		ferrisWheelManager.FerrisWheel.NumTimesDisplayed++;
	}

	public void CleanResources()
	{
		ferrisWheelManager = null;
	}
}
