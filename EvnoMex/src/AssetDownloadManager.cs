using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads queued files one at a time, the highest priority first and, within a priority, in the
/// order they were queued. Downloading starts with StartDowloadProcess.
/// </summary>
public class AssetDownloadManager : MonoBehaviour
{
	public enum Priority
	{
		LOW,
		NORMAL,
		HIGH,
		HIGHEST
	}

	private RemoteAssetLoader remoteAssetLoader;
	private List<KeyValuePair<string, Priority>> queue = new List<KeyValuePair<string, Priority>>();
	private bool started;

	public void SetRemoteAssetLoader(RemoteAssetLoader loader)
	{
		remoteAssetLoader = loader;
	}

	/// <summary>
	/// A file already queued keeps its place unless the new priority is higher.
	/// </summary>
	public void Enqueue(string filename, Priority priority)
	{
		int index = queue.FindIndex(entry => entry.Key == filename);
		if (index >= 0)
		{
			if (queue[index].Value >= priority)
			{
				return;
			}
			queue.RemoveAt(index);
		}
		queue.Add(new KeyValuePair<string, Priority>(filename, priority));
	}

	public void Cancel(string filename)
	{
		queue.RemoveAll(entry => entry.Key == filename);
	}

	public void StartDowloadProcess()
	{
		if (!started)
		{
			started = true;
			StartCoroutine(DownloadQueue());
		}
	}

	private IEnumerator DownloadQueue()
	{
		while (true)
		{
			if (queue.Count == 0)
			{
				yield return null;
				continue;
			}
			int next = 0;
			for (int i = 1; i < queue.Count; i++)
			{
				if (queue[i].Value > queue[next].Value)
				{
					next = i;
				}
			}
			string filename = queue[next].Key;
			queue.RemoveAt(next);

			string url = remoteAssetLoader.GetUrl(filename);
			if (url == null)
			{
				Debug.LogWarning("AssetDownloadManager: " + filename + " is not in the bundle index.");
				continue;
			}
			WWW www = new WWW(url);
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogWarning("AssetDownloadManager: " + filename + " failed: " + www.error);
				continue;
			}
			string path = RemoteAssetLoader.GetCachedPath(filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, www.bytes);
		}
	}
}
