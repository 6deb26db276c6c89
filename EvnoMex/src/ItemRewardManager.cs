using System.Collections.Generic;
using PBConfig;

/// <summary>
/// The items a tour of a level rewards: the ItemRewardConfig records naming that level.
/// </summary>
public class ItemRewardManager
{
	private IConfig config;

	public ItemRewardManager(IConfig config)
	{
		this.config = config;
	}

	public IList<ItemRewardConfig> GetRewards(string levelUid)
	{
		List<ItemRewardConfig> rewards = new List<ItemRewardConfig>();
		foreach (ItemRewardConfig reward in config.Get<ItemRewardConfig>().Values)
		{
			if (reward.LevelUid == levelUid)
			{
				rewards.Add(reward);
			}
		}
		return rewards;
	}
}
