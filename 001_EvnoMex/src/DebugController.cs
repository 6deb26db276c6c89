/// <summary>
/// The debug window over the world map.
/// </summary>
public class DebugController : WindowController
{
}
