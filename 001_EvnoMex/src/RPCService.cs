using System;
using UnityEngine;

public class RPCService : MonoBehaviour
{
	/// <summary>
	/// Placeholder address used only when no Server/rpcUrl setting is stored; no run calls it.
	/// </summary>
	public const string STAGING_SERVER = "http://staging.invalid/rpc";

	const string UID_KEY = "RPCService/UID";

	/// <summary>
	/// A per-install id, created on first use and kept in PlayerPrefs.
	/// </summary>
	public static string GetUID()
	{
		string uid = PlayerPrefs.GetString(UID_KEY, string.Empty);
		if (string.IsNullOrEmpty(uid))
		{
			uid = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString(UID_KEY, uid);
			PlayerPrefs.Save();
		}
		return uid;
	}
}
