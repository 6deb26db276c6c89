/// <summary>
/// The social platform's debug window.
/// </summary>
public class SocialDebugController : WindowController
{
}
