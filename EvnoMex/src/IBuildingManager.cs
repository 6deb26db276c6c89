/*
 * Interface over the player's buildings: looks up config, level, state and presence by uid, counts
 * buildings by type, and maps building states to PBGame.PBBuilding records.
 */
using PBConfig;

public interface IBuildingManager
{
	IBuildingConfig GetBuildingConfig(string uid);
	string GetBuildingTypeName(int buildingType);
	bool HasBuilding(string uid);
	int GetBuildingLevel(string uid);
	int GetAmountBuildingsByType(int buildingType);
	void AddBuildingState(BuildingState buildingState, string uid);
	IBuildingState GetBuildingState(string uid);
	PBGame.PBBuilding GetBuildingDO(BuildingState buildingState);
	void AddBuilding(PBGame.PBBuilding building);
}
