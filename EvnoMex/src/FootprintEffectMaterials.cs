/*
 * Holds the unlocked and locked footprint materials, read from a Resources prefab.
 */
using UnityEngine;

public class FootprintEffectMaterials : MonoBehaviour
{
	public Material UnlockedMaterial;
	public Material LockedMaterial;
}
