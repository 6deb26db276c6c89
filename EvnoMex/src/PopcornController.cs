using PBGame;
using UnityEngine.UI;

/// <summary>
/// The popcorn event's window: the gems gathered so far.
/// </summary>
public class PopcornController : WindowController
{
	public Text gemsText;

	/// <summary>
	/// At login while the event runs and steps are left to reach.
	/// </summary>
	public static bool ShouldShow()
	{
		GeneralManager generalManager = Singleton<GeneralManager>.Instance;
		PBPopcorn popcorn = generalManager.Player.Popcorn;
		return generalManager.PopcornManager.isAvailable && popcorn.StepsReward != null && popcorn.CurrentStep < popcorn.StepsReward.Count;
	}

	public void Init()
	{
		gemsText.text = Singleton<GeneralManager>.Instance.Player.Popcorn.AccumulatedGems.ToString("#,##0");
	}
}
