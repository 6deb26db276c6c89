/// <summary>
/// The game's events, raised through the TriggerOnX methods.
/// </summary>
public static class NotificationCenter
{
	public delegate void Notification();

	public static event Notification OnGooglePlayLogin;
	public static event Notification OnSocialUserLoaded;
	public static event Notification OnDayOfWeekChanged;
	public static event Notification OnWeekOfYearChanged;

	public static void TriggerOnGooglePlayLogin()
	{
		if (OnGooglePlayLogin != null)
			OnGooglePlayLogin();
	}

	public static void TriggerOnSocialUserLoaded()
	{
		if (OnSocialUserLoaded != null)
			OnSocialUserLoaded();
	}

	public static void TriggerOnDayOfWeekChanged()
	{
		if (OnDayOfWeekChanged != null)
			OnDayOfWeekChanged();
	}

	public static void TriggerOnWeekOfYearChanged()
	{
		if (OnWeekOfYearChanged != null)
			OnWeekOfYearChanged();
	}
}
