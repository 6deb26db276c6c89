using UnityEngine;

/// <summary>
/// Dims the screen and blocks touches while the game waits on an outside activity (a store
/// purchase, a sign-in). One dimmer is kept however often Show is called.
/// </summary>
public class ActivityDimmer : MonoBehaviour
{
	private static ActivityDimmer current;

	public static void Show()
	{
		if (current == null)
		{
			GameObject dimmer = new GameObject("ActivityDimmer");
			dimmer.AddComponent<CanvasGroup>().blocksRaycasts = true;
			current = dimmer.AddComponent<ActivityDimmer>();
		}
	}

	public static void Hide()
	{
		if (current != null)
		{
			Destroy(current.gameObject);
			current = null;
		}
	}
}
