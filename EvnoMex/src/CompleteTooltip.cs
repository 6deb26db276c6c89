using UnityEngine;

/// <summary>
/// World-space tooltip over a building whose construction or upgrade has run its time; a tap on it
/// completes the building.
/// </summary>
public class CompleteTooltip : MonoBehaviour
{
	private BuildingState buildingState;

	public void SetBuildingState(BuildingState buildingState)
	{
		this.buildingState = buildingState;
	}

	public void OnTap()
	{
		if (buildingState.HasCompletedConstruction())
		{
			buildingState.CompleteConstruction();
		}
		else
		{
			buildingState.CompleteUpgrade();
		}
	}
}
