/// <summary>
/// A dialog an NPC holds with the player at a building.
/// </summary>
public class Dialog
{
}
