/// <summary>
/// The player's friends on the social platform.
/// </summary>
public class SocialFriendsController : WindowController
{
}
