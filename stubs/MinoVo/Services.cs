// Stand-in for the MinoVo service clients for analytics, ads and permissions: each keeps in memory what
// the game hands it; nothing is sent anywhere. Permissions are asked of the Android device stand-in
// (its permissions plug-in) on Android; elsewhere there are no runtime permissions and each is held.
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo
{
	public static class Analytics
	{
		public static string AppId { get; private set; }
		public static string UserId { get; private set; }

		public static void Init(string appId)
		{
			AppId = appId;
		}

		public static void SetUserId(string userId)
		{
			UserId = userId;
		}

		/// <summary>The product ids of the transactions logged, in order.</summary>
		public static List<string> Transactions { get; } = new List<string>();

		public static void LogTransaction(string productId, decimal amount, string currency, string receipt, string signature)
		{
			Transactions.Add(productId);
		}
	}

	public static partial class Ads
	{
		public static string AppKey { get; private set; }

		public static void Init(string appKey, int mode)
		{
			AppKey = appKey;
		}
	}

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

		public static bool Initialized { get; private set; }

		static readonly AndroidJavaClass plugin = new AndroidJavaClass("com.minovo.permissions.Util");

		static bool OnAndroid { get { return Application.platform == RuntimePlatform.Android; } }

		static string Id(Permission permission)
		{
			return "android.permission." + permission;
		}

		static PermissionUtil()
		{
			AndroidDevice.PermissionAnswered += (id, granted) =>
			{
				foreach (Permission permission in System.Enum.GetValues(typeof(Permission)))
				{
					if (Id(permission) == id && granted && OnPermissionGranted != null)
						OnPermissionGranted(permission);
					else if (Id(permission) == id && !granted && OnPermissionDenied != null)
						OnPermissionDenied(permission);
				}
			};
		}

		public static void Init()
		{
			Initialized = true;
		}

		public static bool HasPermission(Permission permission)
		{
			return !OnAndroid || plugin.CallStatic<bool>("checkSelfPermission", Id(permission));
		}

		public static bool ShouldShowRequestPermissionRationale(Permission permission)
		{
			return OnAndroid && plugin.CallStatic<bool>("shouldShowRequestPermissionRationale", Id(permission));
		}

		/// <summary>On Android the answer comes when the user gives it; elsewhere it is granted at once.</summary>
		public static void RequestPermission(Permission permission)
		{
			if (OnAndroid)
				plugin.CallStatic("requestPermission", Id(permission));
			else if (OnPermissionGranted != null)
				OnPermissionGranted(permission);
		}
	}
}
