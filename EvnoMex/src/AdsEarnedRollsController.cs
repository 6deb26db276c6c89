using UnityEngine.UI;

/// <summary>
/// Tells the player how many film rolls an ad earned them.
/// </summary>
public class AdsEarnedRollsController : WindowController
{
	public Text rollsText;

	private IPlayer player;

	public void Init(IPlayer player)
	{
		this.player = player;
	}

	public void Show(int numRolls)
	{
		rollsText.text = numRolls.ToString("#,##0");
		Show();
	}
}
