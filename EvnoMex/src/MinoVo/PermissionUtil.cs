/*
 * Permission checks and requests: on Android they go to AndroidPermissionManager.Instance, whose
 * results Init re-raises as the static events; elsewhere every permission counts as held and a
 * request is granted at once.
 */
using UnityEngine;

namespace MinoVo
{
	/// <summary>
	/// Runtime permissions. On Android they are asked of the device through the AndroidPermissionManager;
	/// elsewhere there are none: each is held, and a request is granted at once.
	/// </summary>
	public static class PermissionUtil
	{
		public enum Permission
		{
			READ_PHONE_STATE,
			GET_ACCOUNTS
		}

		public delegate void PermissionGrantedDelegate(Permission permission);
		public delegate void PermissionDeniedDelegate(Permission permission);

		public static event PermissionGrantedDelegate OnPermissionGranted;
		public static event PermissionDeniedDelegate OnPermissionDenied;

		private static bool OnAndroid { get { return Application.platform == RuntimePlatform.Android; } }

		private static AndroidPermissionManager Manager { get { return AndroidPermissionManager.Instance; } }

		/// <summary>
		/// Must run before Android requests for their results to reach the events; the lambdas read
		/// the events on each call, so later subscribers are still heard.
		/// </summary>
		public static void Init()
		{
			if (!OnAndroid)
				return;
			AndroidPermissionManager manager = AndroidPermissionManager.Instance;
			manager.OnPermissionGranted = (permission) => { if (OnPermissionGranted != null) OnPermissionGranted(permission); };
			manager.OnPermissionDenied = (permission) => { if (OnPermissionDenied != null) OnPermissionDenied(permission); };
		}

		public static bool HasPermission(Permission permission)
		{
			return !OnAndroid || Manager.HasPermission(permission);
		}

		public static bool ShouldShowRequestPermissionRationale(Permission permission)
		{
			// Off Android it returns false, so no rationale is ever asked for.
			return OnAndroid && Manager.ShouldShowRequestPermissionRationale(permission);
		}

		public static void RequestPermission(Permission permission)
		{
			// Off Android the grant event fires synchronously inside this call, and
			// OnPermissionDenied is never raised there.
			if (OnAndroid)
				Manager.RequestPermission(permission);
			else if (OnPermissionGranted != null)
				OnPermissionGranted(permission);
		}
	}
}
