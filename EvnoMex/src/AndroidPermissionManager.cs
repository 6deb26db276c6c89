/*
 * Connects Unity code to a Java plugin class that handles Android runtime permissions. Awake
 * creates the static plugin handle and passes the current activity to the plugin's Init, so every
 * later call depends on Awake having run first. The request, check and rationale methods turn the
 * enum into an Android permission string before calling the plugin. Results arrive as a JSON
 * string in OnRequestPermissionResult, which parses them and raises OnPermissionGranted or
 * OnPermissionDenied for each entry it recognises.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class AndroidPermissionManager : ISN_Singleton<AndroidPermissionManager>
{
	/// <summary>
	/// Only two permissions are mapped, so getPermissionId gives null for any other enum value and
	/// getPermissionEnum throws for any other string.
	/// </summary>
	private static Dictionary<MinoVo.PermissionUtil.Permission, string> _permissionIds =
			new Dictionary<MinoVo.PermissionUtil.Permission, string>() {
		{ MinoVo.PermissionUtil.Permission.READ_PHONE_STATE, "android.permission.READ_PHONE_STATE" },
		{ MinoVo.PermissionUtil.Permission.GET_ACCOUNTS, "android.permission.GET_ACCOUNTS" }
	};
	
	private static readonly string CLASS_NAME = "com.minovo.permissions.Util";

	public System.Action<MinoVo.PermissionUtil.Permission> OnPermissionGranted;
	public System.Action<MinoVo.PermissionUtil.Permission> OnPermissionDenied;
	
	new public static AndroidPermissionManager Instance { get { return ISN_Singleton<AndroidPermissionManager>.Instance; } }

	/// <summary>
	/// Static and assigned only in Awake, so it is null until the first instance has woken.
	/// </summary>
	static AndroidJavaClass pluginClass;

	void Awake()
	{
		pluginClass = new AndroidJavaClass(CLASS_NAME);
		using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				pluginClass.CallStatic("Init", currentActivity);
			}
		}

		// Keeps the manager alive across scene loads so that result callbacks still find it.
		DontDestroyOnLoad(gameObject);
	}

	public void RequestPermission(MinoVo.PermissionUtil.Permission permission)
	{
		// Unlike the two query methods, exceptions from the Java call are not caught here and
		// reach the caller.
		pluginClass.CallStatic("requestPermission", getPermissionId(permission));
	}

	public bool HasPermission(MinoVo.PermissionUtil.Permission permission)
	{
		// A failed plugin call is logged and reads as "not granted".
		bool result = false;
		try {
			result = pluginClass.CallStatic<bool>("checkSelfPermission", getPermissionId(permission));
		} catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
		return result;
	}

	public bool ShouldShowRequestPermissionRationale(MinoVo.PermissionUtil.Permission permission)
	{
		bool result = false;
		try {
			result = pluginClass.CallStatic<bool>("shouldShowRequestPermissionRationale", getPermissionId(permission));
		} catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
		return result;
	}

	private string getPermissionId(MinoVo.PermissionUtil.Permission permission)
	{
		// An unmapped permission gives null, and that null is passed to the Java side as it is.
		return _permissionIds.ContainsKey(permission)? _permissionIds[permission]: null;
	}
	
	private MinoVo.PermissionUtil.Permission getPermissionEnum(string permission)
	{
		foreach (KeyValuePair<MinoVo.PermissionUtil.Permission, string> kp in _permissionIds) {
			if (kp.Value.Equals(permission))
				return kp.Key;
		}
		
		// The exception is caught and logged by OnRequestPermissionResult, so that entry is
		// skipped without stopping the loop.
		throw new System.Exception(string.Format("Invalid permission key {0}", permission));
	}

	public void OnRequestPermissionResult(string result)
	{
		Debug.Log(string.Format("OnRequestPermissionResult: {0}", result));

		// Expects a JSON array of objects, e.g.
		// [{"permission":"android.permission.GET_ACCOUNTS","status":"PERMISSION_GRANTED"}], which
		// invokes OnPermissionGranted(GET_ACCOUNTS).
		var results = Json.Deserialize(result) as List<object>;

		foreach(var entry in results)
		{
			var obj = entry as Dictionary<string, object>;
			object name = null;
			if (obj.TryGetValue ("permission", out name))
			{
				try
				{
					var permission = getPermissionEnum(name as string);
					object status = null;
					if (obj.TryGetValue("status", out status))
					{
						// Any status other than these two strings raises neither event.
						if ((status as string).Equals("PERMISSION_GRANTED"))
						{
							if (OnPermissionGranted != null) OnPermissionGranted.Invoke(permission);
						}
						else if((status as string).Equals("PERMISSION_DENIED"))
						{
							
							if (OnPermissionDenied != null) OnPermissionDenied.Invoke(permission);
						}
					}
				}
				catch (System.Exception ex)
				{
					Debug.LogException(ex);
				}
			}
		}
	}
}
