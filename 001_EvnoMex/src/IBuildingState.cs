public interface IBuildingState
{
	event ConstructionFinished OnConstructionFinished;
	PBConfig.IBuildingConfig BuildingConfig { get; }
	long FastFinishPrice { get; }
	int GetPlayerXP();
	bool IsUnderConstructionOrUpgrading();
	float ConstructionRemainingTime();
	float ConstructionPercentage();
	string GetRegionImage();
	void FastFinish();
}
