using System.Collections.Generic;

/// <summary>
/// The list of the game's achievements, scrolled to one of them when asked.
/// </summary>
public class AchievementsMenuController : WindowController
{
	private List<string> achievements = new List<string>();

	/// <summary>
	/// The place in the list the window is scrolled to; -1 is the top.
	/// </summary>
	public int ScrollIndex { get; private set; }

	public void Init()
	{
		achievements.Clear();
		foreach (string uid in Singleton<GeneralManager>.Instance.Config.Get<PBConfig.AchievementConfig>().Keys)
		{
			achievements.Add(uid);
		}
		ScrollIndex = -1;
	}

	public void ScrollToAchievement(string achievementId)
	{
		ScrollIndex = achievementId == null ? -1 : achievements.IndexOf(achievementId);
	}
}
