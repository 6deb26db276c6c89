// Stand-in for the Facebook SDK's FB: a login signs in the Facebook account the device holds
// (FB.DeviceAccount, not SDK API, which a test may set); with none, the login fails. App requests
// (invites) go to the SDK's own dialog, which is not drawn.
public static class FB
{
	static string account;

	/// <summary>Not SDK API: the Facebook account on the device; setting it logs the app out.</summary>
	public static string DeviceAccount
	{
		get { return account; }
		set { account = value; Logout(); }
	}

	public static bool IsLoggedIn { get { return !string.IsNullOrEmpty(UserId); } }

	public static string UserId { get; private set; }

	/// <summary>Not SDK API as such: the SDK's login, as the MinoVo sign-in calls it.</summary>
	internal static bool Login()
	{
		UserId = account;
		return IsLoggedIn;
	}

	public static void Logout()
	{
		UserId = null;
	}

	/// <summary>The request dialog is the SDK's own UI: none is drawn and no one is asked.</summary>
	public static void AppRequest(string message, string data = "")
	{
	}
}
