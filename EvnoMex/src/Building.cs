using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

/// <summary>
/// The game data behind a BuildingState: one building of the museum over its saved PBBuilding and
/// its config. An empty plot (level 0, its ruins or footprint shown) is built by a construction, a
/// finished building raised a level by an upgrade. Either takes the price and a worker and runs a
/// timer on museum time; when the timer runs out the level rises, the worker returns and the
/// building waits, completed, until the player completes it, which raises OnConstructionFinished.
/// A building is written into the museum's save when its first construction starts.
/// </summary>
public class Building
{
	public const int EMPTY = 0;
	public const int UNDER_CONSTRUCTION = 1;
	public const int FINISHED = 2;
	public const int UPGRADING = 3;
	public const int CONSTRUCTION_COMPLETED = 4;
	public const int UPGRADE_COMPLETED = 5;

	/// <summary>
	/// The key of the seconds one premium buys in the player level's exchange rates.
	/// </summary>
	private const string TIME_RESOURCE = "time";
	private const string NOTIFICATION_TEXT = "NOTIFICATION_CONSTRUCTION_FINISHED";

	protected IMuseum museum;
	protected BuildingState buildingState;
	protected IPlayerManager playerManager;
	protected ILockManager lockManager;
	protected IBuildingManager buildingManager;
	protected LocalNotificationManager localNotificationManager;
	protected ILocalizationManager localizationManager;

	public Building(IConfig config, IMuseum museum, IPlayer player, string name, string uniqueId, BuildingState buildingState,
		IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager,
		LocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType)
	{
		this.museum = museum;
		this.buildingState = buildingState;
		this.playerManager = playerManager;
		this.lockManager = lockManager;
		this.buildingManager = buildingManager;
		this.localNotificationManager = localNotificationManager;
		this.localizationManager = localizationManager;
		BuildingType = buildingType;
	}

	public BuildingType BuildingType { get; private set; }
	public PBBuilding BuildingDO { get; set; }
	public IBuildingConfig BuildingConfig { get; private set; }

	public int UpgradeLevel
	{
		get { return BuildingDO.UpgradeLevel; }
	}

	public int State
	{
		get { return BuildingDO.State; }
	}

	public void SetBuildingDO(PBBuilding buildingDO)
	{
		BuildingDO = buildingDO;
	}

	public bool LoadBuildingConfig()
	{
		BuildingConfig = buildingManager.GetBuildingConfig(BuildingDO.Uid);
		return BuildingConfig != null;
	}

	public virtual void Init()
	{
		BuildingDO.Type = (int)BuildingType;
	}

	/// <summary>
	/// Loads the model of the current level; an empty plot shows one only while its footprint should
	/// be displayed.
	/// </summary>
	public void UpdatePrefab()
	{
		if (IsEmpty() && !ShouldDisplayFootprint())
		{
			return;
		}
		IList<string> prefabs = BuildingConfig.Prefabs;
		buildingState.UpdatePrefab(prefabs[Mathf.Min(UpgradeLevel, prefabs.Count - 1)]);
	}

	public bool ShouldDisplayFootprint()
	{
		return museum.IsIslandUnlocked(GetIslandUid());
	}

	public string GetIslandUid()
	{
		return BuildingConfig.Island;
	}

	/// <summary>
	/// Runs the timer down by the museum time passed.
	/// </summary>
	public void Update(PassTime time)
	{
		if (IsUnderConstructionOrUpgrading())
		{
			BuildingDO.RemainingTime -= time.Time;
			if (BuildingDO.RemainingTime <= 0)
			{
				FinishTimer();
			}
		}
	}

	public bool IsEmpty() { return State == EMPTY; }
	public bool IsFinished() { return State == FINISHED; }
	public bool IsUnderConstruction() { return State == UNDER_CONSTRUCTION; }
	public bool IsUpgrading() { return State == UPGRADING; }
	public bool IsUnderConstructionOrUpgrading() { return IsUnderConstruction() || IsUpgrading(); }
	public bool HasCompletedConstruction() { return State == CONSTRUCTION_COMPLETED; }
	public bool HasCompletedUpgrading() { return State == UPGRADE_COMPLETED; }
	public bool HasCompletedConstructionOrUpgrading() { return HasCompletedConstruction() || HasCompletedUpgrading(); }

	public bool UpgradeAvailable
	{
		get { return UpgradeLevel < BuildingConfig.UpgradePrices.Count; }
	}

	/// <summary>
	/// The price of the step to the next level; null at the last level.
	/// </summary>
	public Price UpgradePrice
	{
		get { return UpgradeAvailable ? BuildingConfig.UpgradePrices[UpgradeLevel] : null; }
	}

	/// <summary>
	/// The seconds the step to the next level takes (the step running, while it runs).
	/// </summary>
	public ulong UpgradeTime
	{
		get { return UpgradeAvailable ? (ulong)BuildingConfig.UpgradeTimes[UpgradeLevel] : 0; }
	}

	/// <summary>
	/// What the building adds to the museum's value at its level.
	/// </summary>
	public long MuseumValue
	{
		get { return MuseumValueAt(UpgradeLevel); }
	}

	private long MuseumValueAt(int level)
	{
		IList<long> values = BuildingConfig.MuseumValues;
		return values != null && level < values.Count ? values[level] : 0;
	}

	public float ConstructionRemainingTime
	{
		get { return BuildingDO.RemainingTime; }
		set { BuildingDO.RemainingTime = value; }
	}

	/// <summary>
	/// The share of the running step done, from 0 to 1; 1 once it has completed.
	/// </summary>
	public float ConstructionPercentage
	{
		get
		{
			if (HasCompletedConstructionOrUpgrading())
			{
				return 1;
			}
			if (!IsUnderConstructionOrUpgrading() || UpgradeTime == 0)
			{
				return 0;
			}
			return Mathf.Clamp01(1 - ConstructionRemainingTime / UpgradeTime);
		}
	}

	/// <summary>
	/// The premium that finishes the running step now: the remaining seconds at the player level's
	/// rate for time. 0 when nothing runs.
	/// </summary>
	public long GetInstantFinishPrice()
	{
		if (!IsUnderConstructionOrUpgrading())
		{
			return 0;
		}
		return playerManager.GetResourceCostInPremium(TIME_RESOURCE, (long)Mathf.Ceil(ConstructionRemainingTime));
	}

	/// <summary>
	/// The premium that makes the next step at once, without waiting its time; its price is paid
	/// as well.
	/// </summary>
	public long GetDirectInstantFinishPrice()
	{
		return playerManager.GetResourceCostInPremium(TIME_RESOURCE, (long)UpgradeTime);
	}

	public bool CanFastFinish()
	{
		return IsUnderConstructionOrUpgrading() && playerManager.CanSpend("premium", GetInstantFinishPrice());
	}

	public bool CanDirectFastFinish()
	{
		if ((!IsEmpty() && !IsFinished()) || !UpgradeAvailable || IsNextLevelLocked())
		{
			return false;
		}
		foreach (KeyValuePair<string, long> cost in UpgradePrice.Currencies)
		{
			if (!playerManager.CanSpend(cost.Key, cost.Value))
			{
				return false;
			}
		}
		return playerManager.CanSpend("premium", GetDirectInstantFinishPrice());
	}

	/// <summary>
	/// Finishes the running step for its premium, or, when none runs, makes the next step at once
	/// for its price and premium. The building is then completed.
	/// </summary>
	public void FastFinish()
	{
		if (CanFastFinish())
		{
			playerManager.Spend("premium", GetInstantFinishPrice());
		}
		else if (CanDirectFastFinish())
		{
			playerManager.Spend("premium", GetDirectInstantFinishPrice());
			StartConstruction();
		}
		else
		{
			return;
		}
		FinishTimer();
	}

	/// <summary>
	/// Starts the construction or upgrade without checks: the caller has made sure it can be paid.
	/// </summary>
	public void StartConstruction()
	{
		playerManager.Spend(UpgradePrice);
		Begin(IsEmpty() ? UNDER_CONSTRUCTION : UPGRADING);
	}

	public StartUpgradeResult StartFixingRuins()
	{
		return TryBegin(EMPTY, UNDER_CONSTRUCTION);
	}

	public StartUpgradeResult StartUpgrade()
	{
		return TryBegin(FINISHED, UPGRADING);
	}

	private StartUpgradeResult TryBegin(int fromState, int toState)
	{
		if (State != fromState || !UpgradeAvailable)
		{
			return StartUpgradeResult.NOT_AVAILABLE;
		}
		if (IsNextLevelLocked())
		{
			return StartUpgradeResult.LOCKED;
		}
		if (!playerManager.CanConstructOrUpgrade())
		{
			return StartUpgradeResult.NO_WORKERS_AVAILABLE;
		}
		if (!playerManager.Spend(UpgradePrice))
		{
			return StartUpgradeResult.NOT_ENOUGH_MONEY;
		}
		Begin(toState);
		return StartUpgradeResult.SUCCESS;
	}

	private void Begin(int state)
	{
		playerManager.TakeWorker();
		BuildingDO.State = state;
		BuildingDO.RemainingTime = UpgradeTime;
		buildingManager.AddBuilding(BuildingDO);
		string message = string.Format(localizationManager.getLocalizedText(NOTIFICATION_TEXT), localizationManager.getLocalizedText(BuildingConfig.Name));
		localNotificationManager.Schedule(BuildingDO.UniqueId, BuildingDO.RemainingTime, message);
	}

	private void FinishTimer()
	{
		BuildingDO.RemainingTime = 0;
		BuildingDO.State = IsUnderConstruction() ? CONSTRUCTION_COMPLETED : UPGRADE_COMPLETED;
		BuildingDO.UpgradeLevel++;
		playerManager.ReturnWorker();
		localNotificationManager.Cancel(BuildingDO.UniqueId);
		buildingState.UpdateCompleted();
	}

	public void CompleteConstruction()
	{
		Complete();
	}

	public void CompleteUpgrade()
	{
		Complete();
	}

	/// <summary>
	/// The player completes the building: it shows its new level, the museum gains the value the
	/// level adds, the locks are evaluated again and OnConstructionFinished is raised.
	/// </summary>
	private void Complete()
	{
		if (!HasCompletedConstructionOrUpgrading())
		{
			return;
		}
		BuildingDO.State = FINISHED;
		museum.AddValue(MuseumValue - MuseumValueAt(UpgradeLevel - 1));
		UpdatePrefab();
		lockManager.EvaluateAllLocks();
		buildingState.TriggerOnConstructionFinished();
	}

	/// <summary>
	/// The next level is locked while the lock manager holds an unmet condition for it.
	/// </summary>
	public bool IsNextLevelLocked()
	{
		return lockManager.IsLocked(BuildingDO.Uid, UpgradeLevel + 1);
	}

	public LockItemConfig NextLevelLockReason()
	{
		return lockManager.LockedReason(BuildingDO.Uid, LockTargetType.Building, UpgradeLevel + 1);
	}
}
