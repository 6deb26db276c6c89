using UnityEngine;
using PBConfig;
using PBGame;

/// <summary>
/// On a building whose config is an ICollectConfig: its income. While the building is finished, its
/// regular currency fills over museum time, CollectAmounts[level - 1] in CollectTimes[level - 1]
/// minutes, and the building shows its collect tooltip once full. The save keeps the seconds left
/// to full (CollectRemainingTime); CollectState is 1 once the filling has started.
/// </summary>
public class BuildingCollect : MonoBehaviour
{
	private const string CURRENCY = "regular";

	public delegate void CollectFailed();
	/// <summary>
	/// Raised when the bank cannot hold all that is collected.
	/// </summary>
	public static event CollectFailed OnCollectFailed;

	private BuildingState buildingState;

	void Awake()
	{
		buildingState = GetComponent<BuildingState>();
	}

	private ICollectConfig CollectConfig
	{
		get { return buildingState.BuildingConfig as ICollectConfig; }
	}

	private bool Earns
	{
		get { return CollectConfig != null && buildingState.UpgradeLevel > 0; }
	}

	private long FullAmount
	{
		get { return CollectConfig.CollectAmounts[buildingState.UpgradeLevel - 1]; }
	}

	private float FullTime
	{
		get { return CollectConfig.CollectTimes[buildingState.UpgradeLevel - 1] * 60f; }
	}

	void Update()
	{
		if (!Earns || !buildingState.IsFinished())
		{
			return;
		}
		PBBuilding buildingDO = buildingState.BuildingDO;
		if (buildingDO.CollectState == 0)
		{
			buildingDO.CollectState = 1;
			buildingDO.CollectRemainingTime = FullTime;
		}
		float passed = Singleton<GeneralManager>.Instance.TimeManager.GetMuseumTime().Time;
		buildingDO.CollectRemainingTime = Mathf.Max(0, buildingDO.CollectRemainingTime - passed);
		buildingState.SetShowCollectTooltip(buildingDO.CollectRemainingTime <= 0);
	}

	/// <summary>
	/// The share of the full amount earned so far.
	/// </summary>
	public long CollectAmount()
	{
		if (!Earns || buildingState.BuildingDO.CollectState == 0)
		{
			return 0;
		}
		if (FullTime <= 0)
		{
			return FullAmount;
		}
		return (long)(FullAmount * (1 - buildingState.BuildingDO.CollectRemainingTime / FullTime));
	}

	/// <summary>
	/// Moves what has been earned into the wallet, as much as the bank holds; the rest stays earned.
	/// </summary>
	public void CollectNow()
	{
		long amount = CollectAmount();
		if (amount <= 0)
		{
			return;
		}
		PlayerManager playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
		long collected = playerManager.CanCollect(CURRENCY, amount);
		if (collected < amount && OnCollectFailed != null)
		{
			OnCollectFailed();
		}
		if (collected <= 0)
		{
			return;
		}
		playerManager.Collect(CURRENCY, collected);
		// What is left is kept as time; half a unit more, so that CollectAmount's truncation gives it back exactly.
		buildingState.BuildingDO.CollectRemainingTime = FullTime * (1 - (amount - collected + 0.5f) / FullAmount);
		buildingState.SetShowCollectTooltip(false);
	}
}
