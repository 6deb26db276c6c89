// The start: plays Unity's part for the loading scene (engine scenes are not written). It builds the
// objects the scene holds: the GeneralManager object with the components Loading reads, and the
// Loading object under its parent, with listenerObject set to the loading listener.
using UnityEngine;

public static class LoadingScene
{
	public static void Build()
	{
		if (Object.FindObjectOfType<GeneralManager>() == null)
		{
			new GameObject("GeneralManager", typeof(GeneralManager), typeof(RPCService), typeof(TimeManager), typeof(LoginManager),
				typeof(RemoteAssetLoader), typeof(AssetDownloadManager), typeof(HelpshiftHelper));
		}
		var listener = new GameObject("LoadingListener", typeof(LoadingListener));
		var parent = new GameObject("LoadingRoot");
		var loadingObject = new GameObject("Loading");
		loadingObject.SetActive(false);
		loadingObject.transform.SetParent(parent.transform);
		loadingObject.AddComponent<Loading>().listenerObject = listener;
		loadingObject.SetActive(true);
	}
}
