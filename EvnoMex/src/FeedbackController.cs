/// <summary>
/// Asks the player for feedback on the game.
/// </summary>
public class FeedbackController : WindowController
{
	private IConfig config;
	private PlayerObjectivesManager playerObjectivesManager;

	public void Init(IConfig config, PlayerObjectivesManager playerObjectivesManager)
	{
		this.config = config;
		this.playerObjectivesManager = playerObjectivesManager;
	}
}
