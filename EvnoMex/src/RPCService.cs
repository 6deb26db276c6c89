using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Queues requests and sends them together as one JSON post to the Server/rpcUrl setting. Each
/// answer goes to its request's callback, in the order the requests were added.
/// </summary>
public class RPCService : MonoBehaviour, IRPCService
{
	/// <summary>
	/// Placeholder address used only when no Server/rpcUrl setting is stored; no run calls it.
	/// </summary>
	public const string STAGING_SERVER = "http://staging.invalid/rpc";

	const string UID_KEY = "RPCService/UID";

	private List<RPCRequest> requests = new List<RPCRequest>();

	/// <summary>
	/// A per-install id, created on first use and kept in PlayerPrefs; a user id set for the device
	/// through MultiDevice (a recovered account) takes its place.
	/// </summary>
	public static string GetUID()
	{
		string uid = MinoVoServices.MultiDevice.GetUserId();
		if (string.IsNullOrEmpty(uid))
		{
			uid = PlayerPrefs.GetString(UID_KEY, string.Empty);
		}
		if (string.IsNullOrEmpty(uid))
		{
			uid = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString(UID_KEY, uid);
			PlayerPrefs.Save();
		}
		return uid;
	}

	public void AddRequest(RPCRequest request)
	{
		requests.Add(request);
	}

	public void ExecuteRequests()
	{
		StartCoroutine(DoAllRequests(null));
	}

	/// <summary>
	/// Sends every queued request; the callback is told whether all of them succeeded.
	/// </summary>
	public IEnumerator DoAllRequests(Action<bool> callback)
	{
		List<RPCRequest> batch = requests;
		requests = new List<RPCRequest>();

		var calls = new List<object>();
		for (int i = 0; i < batch.Count; i++)
		{
			calls.Add(new Dictionary<string, object> { { "id", i }, { "method", batch[i].Method }, { "params", batch[i].Params } });
		}
		var body = new Dictionary<string, object> { { "uid", GetUID() }, { "calls", calls } };
		var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
		string url = Singleton<GeneralManager>.Instance.GameSettings.server.rpcUrl.Value;

		WWW www = new WWW(url, Encoding.UTF8.GetBytes(MiniJSON.Json.Serialize(body)), headers);
		yield return www;

		var results = new Dictionary<long, IDictionary<string, object>>();
		string error = www.error;
		if (string.IsNullOrEmpty(error))
		{
			var answer = MiniJSON.Json.Deserialize(www.text) as IDictionary<string, object>;
			if (answer == null || !(answer["results"] is IList))
			{
				error = "Invalid server answer";
			}
			else
			{
				foreach (IDictionary<string, object> result in (IList)answer["results"])
				{
					results[Convert.ToInt64(result["id"])] = result;
				}
			}
		}

		bool allSucceeded = error == null;
		for (int i = 0; i < batch.Count; i++)
		{
			IDictionary<string, object> result;
			RPCResponse response;
			if (results.TryGetValue(i, out result))
			{
				bool success = true.Equals(result["success"]);
				response = new RPCResponse(success, result.ContainsKey("result") ? result["result"] : null, result.ContainsKey("error") ? (string)result["error"] : null);
			}
			else
			{
				response = new RPCResponse(false, null, error ?? "No answer");
			}
			allSucceeded &= response.Success;
			if (!response.Success)
			{
				Debug.LogError("RPC " + batch[i].Method + " failed: " + response.Error);
			}
			if (batch[i].Callback != null)
			{
				batch[i].Callback(response);
			}
		}

		if (callback != null)
		{
			callback(allSucceeded);
		}
	}
}
