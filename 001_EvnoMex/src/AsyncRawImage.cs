using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a downloadable texture into the RawImage on its object. Clear empties the image and drops a
/// load still under way, so a late texture cannot replace a newer one.
/// </summary>
public class AsyncRawImage : MonoBehaviour
{
	private RemoteAssetLoader.IRequest<Texture> request;

	public void Load(string filename)
	{
		Clear();
		request = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>().LoadImageAsync<Texture>(filename, OnLoaded, AssetDownloadManager.Priority.HIGHEST);
	}

	public void Clear()
	{
		CancelRequest();
		GetComponent<RawImage>().texture = null;
	}

	private void OnLoaded(Object asset)
	{
		request = null;
		GetComponent<RawImage>().texture = asset as Texture;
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
