using System.Collections.Generic;

/// <summary>
/// The player's quests: those of the config that are neither completed nor expired are active.
/// An active quest counts as recently started until the recent ones are reset.
/// </summary>
public class QuestManager
{
	private IPlayer player;
	private System.Collections.IDictionary questConfigs;
	private HashSet<string> seenQuests = new HashSet<string>();

	public QuestManager(IConfig config, IPlayer player)
	{
		this.player = player;
		questConfigs = config.Get<PBConfig.QuestConfig>();
	}

	public List<string> GetActiveQuests()
	{
		List<string> active = new List<string>();
		foreach (string uid in questConfigs.Keys)
		{
			if ((player.PlayerDO.CompletedQuests == null || !player.PlayerDO.CompletedQuests.Contains(uid)) &&
				(player.PlayerDO.ExpiredQuests == null || !player.PlayerDO.ExpiredQuests.Contains(uid)))
			{
				active.Add(uid);
			}
		}
		return active;
	}

	public List<string> GetRecentStartedQuests()
	{
		return GetActiveQuests().FindAll(uid => !seenQuests.Contains(uid));
	}

	public void ResetRecentStartedQuests()
	{
		seenQuests.UnionWith(GetActiveQuests());
	}
}
