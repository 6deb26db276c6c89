using System.Collections.Generic;
using PBGame;
using UnityEngine;

/// <summary>
/// Holds the drops lying in the world, such as friends' gifts: read from the museum when it wakes,
/// written back to it by flushDropsDo. Each island's drops have their own manager in islands.
/// </summary>
public class WorldDropsManager : MonoBehaviour, ITimeManagerRequired
{
	public IslandDropsManager[] islands;
	public PBWorldDrops dropDOs;

	private IMuseum museum;
	private ITimeManager timeManager;

	void Awake()
	{
		museum = GeneralManager.Instance.Player.Museum;
		dropDOs = museum.WorldDrops ?? new PBWorldDrops();
		if (dropDOs.Drops == null)
		{
			dropDOs.Drops = new List<PBWorldDrop>();
		}
	}

	public void SetTimeManager(ITimeManager timeManager)
	{
		this.timeManager = timeManager;
	}

	public void RemoveDrop(PBWorldDrop drop)
	{
		dropDOs.Drops.Remove(drop);
		flushDropsDo();
	}

	/// <summary>
	/// Puts the drops in the museum's save.
	/// </summary>
	public void flushDropsDo()
	{
		museum.WorldDrops = dropDOs;
	}
}
