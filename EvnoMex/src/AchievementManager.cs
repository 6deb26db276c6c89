using System.Collections.Generic;
using PBGame;

/// <summary>
/// The player's achievements and their objectives. An objective in progress is saved with its
/// state: completed ones wait for the player to claim their reward.
/// </summary>
public class AchievementManager
{
	public const int OBJECTIVE_COMPLETED = 1;

	public delegate void ObjectiveCompleted(PBConfig.AchievementObjectiveConfig objective);
	public static event ObjectiveCompleted OnObjectiveCompleted;

	public delegate void AchievementClaimedReward(PBConfig.AchievementConfig achievement, PBConfig.AchievementObjectiveConfig objective);
	public event AchievementClaimedReward OnAchievementClaimedReward;

	private IPlayer player;
	private int knownToClaim;

	public AchievementManager(IPlayer player)
	{
		this.player = player;
		knownToClaim = CountToClaim();
	}

	private IEnumerable<string> AchievementsToClaim()
	{
		if (player.PlayerDO.InProgressAchievements == null)
		{
			yield break;
		}
		List<string> uids = new List<string>(player.PlayerDO.InProgressAchievements.Keys);
		uids.Sort(System.StringComparer.Ordinal);
		foreach (string uid in uids)
		{
			PBAchievementProgress progress = player.PlayerDO.InProgressAchievements[uid];
			if (progress.Objectives == null)
			{
				continue;
			}
			foreach (PBAchievementObjectiveProgress objective in progress.Objectives.Values)
			{
				if (objective.State == OBJECTIVE_COMPLETED)
				{
					yield return uid;
				}
			}
		}
	}

	private int CountToClaim()
	{
		return new List<string>(AchievementsToClaim()).Count;
	}

	public bool HasAchievementsToClaim()
	{
		return CountToClaim() > 0;
	}

	/// <summary>
	/// Null when there is none.
	/// </summary>
	public string GetFirstAchievementToClaim()
	{
		foreach (string uid in AchievementsToClaim())
		{
			return uid;
		}
		return null;
	}

	/// <summary>
	/// Whether objectives were completed since the last time this was asked.
	/// </summary>
	public bool HasRecentlyCompletedAnAchievement()
	{
		int toClaim = CountToClaim();
		bool recently = toClaim > knownToClaim;
		knownToClaim = toClaim;
		return recently;
	}
}
