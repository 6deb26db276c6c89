/// <summary>
/// Invites friends to the game.
/// </summary>
public class SocialInviteFriendsController : WindowController
{
}
