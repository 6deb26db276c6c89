using static MinoVo.Social;

/// <summary>
/// The player's social account: follows the social user once it is loaded.
/// </summary>
public class SocialManager
{
	public User LocalUser { get; private set; }

	public void Init()
	{
		NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		OnSocialUserLoaded();
	}

	private void OnSocialUserLoaded()
	{
		LocalUser = Authorizer.localUser;
	}
}
