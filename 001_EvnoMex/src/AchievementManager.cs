/// <summary>
/// The player's achievements and their objectives.
/// </summary>
public class AchievementManager
{
	public delegate void ObjectiveCompleted(PBConfig.AchievementObjectiveConfig objective);
	public static event ObjectiveCompleted OnObjectiveCompleted;
}
