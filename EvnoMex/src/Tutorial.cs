/// <summary>
/// The tutorial's state, read from the player's save: a step in progress is saved as its number,
/// 0 when none runs.
/// </summary>
public static class Tutorial
{
	private static IPlayer player;

	public static void Init()
	{
		player = Singleton<GeneralManager>.Instance.Player;
	}

	public static bool IsRunning()
	{
		return player != null && player.PlayerDO.TutorialStep != 0;
	}

	/// <summary>
	/// The canvas group through which the tutorial stops a UI from taking touches.
	/// </summary>
	public static UnityEngine.CanvasGroup GetCanvasGroup(UnityEngine.Component component)
	{
		return component.GetComponent<UnityEngine.CanvasGroup>();
	}

	/// <summary>
	/// A restart would drop the tutorial's progress, so the app restarts only outside it.
	/// </summary>
	public static bool ShouldRestartApp()
	{
		return !IsRunning();
	}
}
