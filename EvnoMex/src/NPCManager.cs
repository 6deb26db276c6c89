/// <summary>
/// The museum's NPCs: the ids of those who speak at buildings.
/// </summary>
public class NPCManager
{
	public const string CAPTAIN_ID = "Captain";
	public const string HOBO_ID = "Hobo";
}
