using UnityEngine;

/// <summary>
/// On a building's model: the spots where visitors enter it.
/// </summary>
public class BuildingEntranceInfo : MonoBehaviour
{
	public Transform[] EntrancePositions;
}
