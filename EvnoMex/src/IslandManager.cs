using System.Collections.Generic;
using PBGame;

/// <summary>
/// The player's islands and the work running on them.
/// </summary>
public class IslandManager
{
	public delegate void IslandUnlocked(PBConfig.IslandConfig islandConfig);
	public static event IslandUnlocked OnIslandUnlocked;

	private IPlayer player;

	public IslandManager(IPlayer player)
	{
		this.player = player;
	}

	/// <summary>
	/// Takes the lock manager's island event: the island joins the museum's unlocked islands, and
	/// the first time it does its unlock is announced with the island's config.
	/// </summary>
	public void UnlockIsland(string islandUid)
	{
		PBMuseum museum = player.PlayerDO.Museum ?? (player.PlayerDO.Museum = new PBMuseum());
		if (museum.UnlockedIslands == null)
		{
			museum.UnlockedIslands = new List<string>();
		}
		if (museum.UnlockedIslands.Contains(islandUid))
		{
			return;
		}
		museum.UnlockedIslands.Add(islandUid);
		if (OnIslandUnlocked != null)
		{
			OnIslandUnlocked(ConfigProvider.GetConfig().Get<PBConfig.IslandConfig>()[islandUid] as PBConfig.IslandConfig);
		}
	}

	/// <summary>
	/// Debug: moves the start of the work on every island back by the given seconds.
	/// </summary>
	public void DebugSkipTime(int seconds)
	{
		PBMuseum museum = player.PlayerDO.Museum;
		if (museum == null || museum.Islands == null)
		{
			return;
		}
		foreach (PBIsland island in museum.Islands.Values)
		{
			island.WorkStartTime -= seconds;
		}
	}

	/// <summary>
	/// The island the exhibit stands on, or null for an exhibit in the museum's own grounds.
	/// </summary>
	public PBConfig.IslandConfig getIslandWithThisExhibit(string exhibitUid)
	{
		IConfig config = ConfigProvider.GetConfig();
		PBConfig.ExhibitConfig exhibitConfig = config.Get<PBConfig.ExhibitConfig>()[exhibitUid] as PBConfig.ExhibitConfig;
		if (exhibitConfig == null || string.IsNullOrEmpty(exhibitConfig.Island))
		{
			return null;
		}
		return config.Get<PBConfig.IslandConfig>()[exhibitConfig.Island] as PBConfig.IslandConfig;
	}
}
