// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass over a plain device: no Java runs.
// The classes the game calls are played here: com.unity3d.player.UnityPlayer (its currentActivity)
// and the MinoVo permissions plug-in com.minovo.permissions.Util (Init, requestPermission,
// checkSelfPermission, shouldShowRequestPermissionRationale); any other call throws, as a missing
// Java class or method does. AndroidDevice is not Unity API: it is the device, with the permissions
// of each install (persistentDataPath). No permission is granted until the user answers a request
// (AndroidDevice.AnswerPermissionRequest is that tap, in a test); the answer goes back as the
// plug-in sends it, a message to the AndroidPermissionManager object's OnRequestPermissionResult
// with [{"permission": id, "status": "PERMISSION_GRANTED" or "PERMISSION_DENIED"}].
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (FieldType)(object)new AndroidJavaObject();
			throw new Exception("No static field " + className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			AndroidDevice.Call(className, methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)AndroidDevice.Call(className, methodName, args);
		}
	}

	public static class AndroidDevice
	{
		const string PermissionsPlugin = "com.minovo.permissions.Util";
		const string Requested = "REQUESTED", Granted = "PERMISSION_GRANTED", Denied = "PERMISSION_DENIED";

		static readonly Dictionary<string, Dictionary<string, string>> installs = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>This install's permissions by id: requested, granted or denied.</summary>
		static Dictionary<string, string> Permissions
		{
			get
			{
				Dictionary<string, string> permissions;
				if (!installs.TryGetValue(Application.persistentDataPath, out permissions))
					installs[Application.persistentDataPath] = permissions = new Dictionary<string, string>();
				return permissions;
			}
		}

		internal static object Call(string className, string methodName, object[] args)
		{
			string permission = args.Length > 0 ? args[0] as string : null;
			string status = null;
			if (permission != null)
				Permissions.TryGetValue(permission, out status);
			if (className == PermissionsPlugin)
			{
				switch (methodName)
				{
					case "Init":
						return null;
					case "requestPermission":
						if (permission == null)
							throw new ArgumentNullException("permission");
						if (status != Granted)
							Permissions[permission] = Requested;
						return null;
					case "checkSelfPermission":
						return status == Granted;
					case "shouldShowRequestPermissionRationale":
						return status == Denied;
				}
			}
			throw new Exception("No static method " + className + "." + methodName);
		}

		/// <summary>
		/// The user's answer to a pending request for the permission; false if none is pending.
		/// </summary>
		public static bool AnswerPermissionRequest(string permission, bool grant)
		{
			string status;
			if (!Permissions.TryGetValue(permission, out status) || status != Requested)
				return false;
			Permissions[permission] = grant ? Granted : Denied;
			GameObject receiver = GameObject.Find("AndroidPermissionManager");
			if (receiver != null)
			{
				var result = new List<object> { new Dictionary<string, object> { { "permission", permission }, { "status", Permissions[permission] } } };
				receiver.SendMessage("OnRequestPermissionResult", MiniJSON.Json.Serialize(result));
			}
			return true;
		}
	}
}
