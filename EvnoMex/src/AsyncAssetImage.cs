using UnityEngine;

/// <summary>
/// Loads a downloadable asset into the image on its object. Clear empties the image and drops a
/// load still under way, so a late asset cannot replace a newer one.
/// </summary>
public abstract class AsyncAssetImage<T> : MonoBehaviour where T : Object
{
	private RemoteAssetLoader.IRequest<T> request;

	protected abstract void SetAsset(T asset);

	public void Load(string filename)
	{
		Clear();
		request = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>().LoadImageAsync<T>(filename, OnLoaded, AssetDownloadManager.Priority.HIGHEST);
	}

	public void Clear()
	{
		CancelRequest();
		SetAsset(null);
	}

	private void OnLoaded(Object asset)
	{
		request = null;
		SetAsset(asset as T);
	}

	private void CancelRequest()
	{
		if (request != null)
		{
			request.Cancel();
			request = null;
		}
	}

	private void OnDestroy()
	{
		CancelRequest();
	}
}
