using System;
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using Gift = MinoVo.Social.Inbox.Gift;

/// <summary>
/// Holds the drops lying in the world, such as friends' gifts: read from the museum when it wakes,
/// written back to it by flushDropsDo. Each island's drops have their own manager in islands; a new
/// drop goes to the unlocked island holding the fewest. A gift loaded from the inbox becomes a drop
/// unless it is no newer than the last drop made (LastDropTime holds one time per island, in the
/// order of islands), and an accepted gift's drop is taken away.
/// </summary>
public class WorldDropsManager : MonoBehaviour, ITimeManagerRequired
{
	public IslandDropsManager[] islands;
	public PBWorldDrops dropDOs;

	private IMuseum museum;
	private ITimeManager timeManager;
	private SocialGiftManager socialGiftManager;

	void Awake()
	{
		museum = GeneralManager.Instance.Player.Museum;
		dropDOs = museum.WorldDrops ?? new PBWorldDrops();
		if (dropDOs.Drops == null)
		{
			dropDOs.Drops = new List<PBWorldDrop>();
		}
		if (dropDOs.LastDropTime == null)
		{
			dropDOs.LastDropTime = new List<double>();
		}
	}

	void Start()
	{
		while (dropDOs.LastDropTime.Count < islands.Length)
		{
			dropDOs.LastDropTime.Add(0);
		}
		foreach (PBWorldDrop drop in dropDOs.Drops)
		{
			IslandDropsManager island = Array.Find(islands, held => (held.islandUid ?? string.Empty) == (drop.IslandUId ?? string.Empty));
			int freest = FreestIsland();
			if (island != null && drop.Position != null)
			{
				island.ShowDrop(drop);
			}
			else if (freest >= 0)
			{
				islands[freest].PlaceDrop(drop);
			}
		}
		socialGiftManager = GeneralManager.Instance.SocialGiftManager;
		socialGiftManager.OnGiftsLoaded += AddGiftDrops;
		NotificationCenter.OnAcceptGift += RemoveDrop;
		if (socialGiftManager.Gifts != null)
		{
			AddGiftDrops(socialGiftManager.Gifts);
		}
		flushDropsDo();
	}

	void OnDestroy()
	{
		if (socialGiftManager != null)
		{
			socialGiftManager.OnGiftsLoaded -= AddGiftDrops;
			NotificationCenter.OnAcceptGift -= RemoveDrop;
		}
	}

	public void SetTimeManager(ITimeManager timeManager)
	{
		this.timeManager = timeManager;
	}

	public void RemoveDrop(PBWorldDrop drop)
	{
		dropDOs.Drops.Remove(drop);
		foreach (IslandDropsManager island in islands)
		{
			island.HideDrop(drop);
		}
		flushDropsDo();
	}

	/// <summary>
	/// Puts the drops in the museum's save.
	/// </summary>
	public void flushDropsDo()
	{
		museum.WorldDrops = dropDOs;
	}

	private void AddGiftDrops(List<Gift> gifts)
	{
		double lastDropTime = 0;
		foreach (double time in dropDOs.LastDropTime)
		{
			lastDropTime = Math.Max(lastDropTime, time);
		}
		foreach (Gift gift in gifts)
		{
			double date = Convert.ToDouble(gift.data["date"]);
			int freest = FreestIsland();
			if (date <= lastDropTime || freest < 0)
			{
				continue;
			}
			PBWorldDrop drop = new PBWorldDrop();
			drop.Type = PBWorldDrop.DropType.GIFT;
			drop.Data = new Dictionary<string, string> {
				{ "from", gift.from },
				{ "from_name", Convert.ToString(gift.data["from_name"]) },
				{ "from_thumbnail", Convert.ToString(gift.data["from_thumbnail"]) },
				{ "date", Convert.ToString(gift.data["date"]) },
			};
			dropDOs.Drops.Add(drop);
			islands[freest].PlaceDrop(drop);
			dropDOs.LastDropTime[freest] = Math.Max(dropDOs.LastDropTime[freest], date);
		}
		flushDropsDo();
	}

	/// <summary>
	/// The index of the unlocked island holding the fewest drops, or -1 when none is unlocked.
	/// </summary>
	private int FreestIsland()
	{
		int freest = -1;
		for (int i = 0; i < islands.Length; i++)
		{
			if (museum.IsIslandUnlocked(islands[i].islandUid) && (freest < 0 || islands[i].DropCount < islands[freest].DropCount))
			{
				freest = i;
			}
		}
		return freest;
	}
}
