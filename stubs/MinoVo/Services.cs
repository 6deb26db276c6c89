// Stand-in for the MinoVo service clients for analytics, ads and permissions: each keeps in memory what
// the game hands it; nothing is sent anywhere.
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
	}

	public static class Ads
	{
		public static string AppKey { get; private set; }

		public static void Init(string appKey, int mode)
		{
			AppKey = appKey;
		}
	}

	public static class PermissionUtil
	{
		public static bool Initialized { get; private set; }

		public static void Init()
		{
			Initialized = true;
		}
	}
}
