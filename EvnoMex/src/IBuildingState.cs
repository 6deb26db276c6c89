/// <summary>
/// Interface for one building's construction and upgrade lifecycle: progress and remaining time,
/// fast-finish price, upgrade level, time and price, the next level's lock reason, and the calls
/// that start, speed up or complete construction and upgrades.
/// </summary>
public interface IBuildingState
{
	event ConstructionFinished OnConstructionFinished;
	PBConfig.IBuildingConfig BuildingConfig { get; }
	long FastFinishPrice { get; }
	bool UpgradeAvailable { get; }
	int GetPlayerXP();
	bool IsUnderConstructionOrUpgrading();
	float ConstructionRemainingTime();
	float ConstructionPercentage();
	string GetRegionImage();
	void FastFinish();
	BuildingType BuildingType { get; }
	int UpgradeLevel { get; }
	ulong UpgradeTime { get; }
	PBConfig.Price UpgradePrice { get; }
	bool IsEmpty();
	bool IsNextLevelLocked();
	PBConfig.LockItemConfig NextLevelLockReason();
	bool HasCompletedConstruction();
	bool HasCompletedConstructionOrUpgrading();
	void SetConstructionRemainingTime(float value);
	void StartFixingRuins();
	void Upgrade();
	void DirectFastFinish();
	void CompleteConstruction();
	void CompleteUpgrade();
}
