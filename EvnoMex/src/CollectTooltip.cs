using UnityEngine;

/// <summary>
/// World-space tooltip over a building whose income is full; a tap on it collects.
/// </summary>
public class CollectTooltip : MonoBehaviour
{
	private BuildingState buildingState;

	public void SetBuildingState(BuildingState buildingState)
	{
		this.buildingState = buildingState;
	}

	public void OnTap()
	{
		buildingState.GetComponent<BuildingCollect>().CollectNow();
	}
}
