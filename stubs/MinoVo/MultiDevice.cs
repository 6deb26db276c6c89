// Stand-in for the MinoVo multi-device service (the user id a device plays as, kept in PlayerPrefs
// under its own key) and the MinoVo config's picture sync switch (kept in memory).
using UnityEngine;

namespace MinoVoServices
{
	public static class MultiDevice
	{
		const string USER_ID_KEY = "MultiDevice/UserId";

		/// <summary>The user id set for this device; empty if none was.</summary>
		public static string GetUserId()
		{
			return PlayerPrefs.GetString(USER_ID_KEY, string.Empty);
		}

		public static void SetUserId(string userId)
		{
			PlayerPrefs.SetString(USER_ID_KEY, userId);
			PlayerPrefs.Save();
		}
	}
}

namespace MinoVoConfig
{
	public static class PicSync
	{
		public static bool Enabled { get; private set; }

		public static void EnableFeature()
		{
			Enabled = true;
		}
	}
}
