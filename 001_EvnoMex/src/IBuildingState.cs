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
}
