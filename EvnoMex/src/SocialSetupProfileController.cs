/// <summary>
/// Sets up the player's social profile before friends and leaderboards open.
/// </summary>
public class SocialSetupProfileController : WindowController
{
}
