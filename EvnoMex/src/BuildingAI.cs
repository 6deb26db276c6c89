using UnityEngine;

/// <summary>
/// On a building: the spots visitors walk to, taken from its current model.
/// </summary>
public class BuildingAI : MonoBehaviour
{
	public Transform[] entranceSpot;
}
