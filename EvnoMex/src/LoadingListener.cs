using UnityEngine;

/// <summary>
/// The loading scene's listener: shows the loading progress and, when loading is complete, opens
/// the world.
/// </summary>
public class LoadingListener : MonoBehaviour, ILoadingListener
{
	public float Progress { get; private set; }
	public bool IsComplete { get; private set; }

	public void UpdateProgress(float progress, string message)
	{
		Progress = progress;
		Debug.Log(string.Format("Loading {0:0}%", progress * 100f));
	}

	public void LoadingComplete()
	{
		IsComplete = true;
		Debug.Log("Loading complete");
		Application.LoadLevel("World");
	}
}
