using System.Collections;
using System.IO;
using UnityEngine;
using BundleIndex;

/// <summary>
/// Finds the game's downloadable assets: the bundle index says where each one is downloaded from,
/// and downloaded files are kept under persistentDataPath/RemoteAssets.
/// </summary>
public class RemoteAssetLoader : MonoBehaviour
{
	private AssetDownloadManager assetDownloadManager;
	private IDictionary bundleIndex = new Hashtable();

	public void SetAssetDownloadManager(AssetDownloadManager manager)
	{
		assetDownloadManager = manager;
	}

	public void LoadBundleIndex(IConfig config)
	{
		bundleIndex = config.Get<BundleIndexConfig>();
	}

	public static string GetCachedPath(string filename)
	{
		return Path.Combine(Application.persistentDataPath, "RemoteAssets", filename);
	}

	public bool IsCached(string filename)
	{
		return File.Exists(GetCachedPath(filename));
	}

	/// <summary>
	/// The address of a file in the bundle index, or null when the index does not hold it.
	/// </summary>
	public string GetUrl(string filename)
	{
		BundleIndexConfig entry = bundleIndex.Contains(filename) ? bundleIndex[filename] as BundleIndexConfig : null;
		return entry != null ? entry.Url : null;
	}

	/// <summary>
	/// Hands the asset to onLoaded on the next frame; the game's art and audio are loaded through
	/// Resources.
	/// </summary>
	public void LoadAssetAsync<T>(string filename, System.Action<Object> onLoaded) where T : Object
	{
		StartCoroutine(LoadAsset<T>(filename, onLoaded));
	}

	/// <summary>
	/// As LoadAssetAsync; when there is no such asset, onFailed (if given) runs instead of onLoaded.
	/// </summary>
	public void LoadAssetAsync<T>(string filename, System.Action<Object> onLoaded, AssetDownloadManager.Priority priority, System.Action onFailed) where T : Object
	{
		LoadAssetAsync<T>(filename, Loaded(onLoaded, onFailed));
	}

	public void LoadAssetAsync(string filename, System.Action<Object> onLoaded, AssetDownloadManager.Priority priority, System.Action onFailed)
	{
		LoadAssetAsync<Object>(filename, onLoaded, priority, onFailed);
	}

	private static System.Action<Object> Loaded(System.Action<Object> onLoaded, System.Action onFailed)
	{
		return asset => {
			if (asset == null && onFailed != null)
			{
				onFailed();
			}
			else
			{
				onLoaded(asset);
			}
		};
	}

	private IEnumerator LoadAsset<T>(string filename, System.Action<Object> onLoaded) where T : Object
	{
		yield return null;
		onLoaded(Resources.Load<T>(filename));
	}

	/// <summary>
	/// A load in progress; once cancelled, its asset is not handed on.
	/// </summary>
	public interface IRequest<T>
	{
		void Cancel();
	}

	private class Request<T> : IRequest<T>
	{
		public bool cancelled;

		public void Cancel()
		{
			cancelled = true;
		}
	}

	/// <summary>
	/// Hands the asset to onLoaded on the next frame, as LoadAssetAsync does, unless the request is
	/// cancelled before.
	/// </summary>
	public IRequest<T> LoadAssetOrAsyncDownload<T>(string filename, System.Action<Object> onLoaded, AssetDownloadManager.Priority priority) where T : Object
	{
		Request<T> request = new Request<T>();
		LoadAssetAsync<T>(filename, asset => {
			if (!request.cancelled)
			{
				onLoaded(asset);
			}
		});
		return request;
	}

	/// <summary>
	/// An image (sprite or texture) loaded as LoadAssetOrAsyncDownload does, with onFailed as in
	/// LoadAssetAsync.
	/// </summary>
	public IRequest<T> LoadImageAsync<T>(string filename, System.Action<Object> onLoaded, AssetDownloadManager.Priority priority, System.Action onFailed = null) where T : Object
	{
		return LoadAssetOrAsyncDownload<T>(filename, Loaded(onLoaded, onFailed), priority);
	}

	/// <summary>
	/// Takes a file off the download queue.
	/// </summary>
	public void CancelFileDownload(string filename)
	{
		assetDownloadManager.Cancel(filename);
	}

	/// <summary>
	/// Queues the download of a file that is not cached yet.
	/// </summary>
	public void PreloadAsset(string filename, AssetDownloadManager.Priority priority)
	{
		if (!IsCached(filename))
		{
			assetDownloadManager.Enqueue(filename, priority);
		}
	}
}
