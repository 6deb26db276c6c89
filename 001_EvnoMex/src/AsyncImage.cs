using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a downloadable sprite into the Image on its object. Clear empties the image and drops a
/// load still under way, so a late sprite cannot replace a newer one.
/// </summary>
public class AsyncImage : MonoBehaviour
{
	private RemoteAssetLoader.IRequest<Sprite> request;

	public void Load(string filename)
	{
		Clear();
		request = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>().LoadImageAsync<Sprite>(filename, OnLoaded, AssetDownloadManager.Priority.HIGHEST);
	}

	public void Clear()
	{
		CancelRequest();
		GetComponent<Image>().sprite = null;
	}

	private void OnLoaded(Object asset)
	{
		request = null;
		GetComponent<Image>().sprite = asset as Sprite;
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
