/*
 * Generates a footprint outline mesh once in Start from the size and the scaled static defaults.
 * SetLocked swaps between the locked and unlocked shared materials, loading them on first use.
 */
using UnityEngine;

public class FootprintEffect : MonoBehaviour
{
	public float width = 6f;
	public float height = 6f;
	public float lineWidthScale = 1f;
	public float radiusScale = 1f;
	public float uvDensityScale = 1f;
		
	FootprintEffectMaterials materials;

	static float radius = 1.5f;
	static float lineWidth = 0.75f;
	static float uvDensity = 0.3f;
	static int cornerVerts = 6;
	
	void Start()
	{
		UpdateMesh();
	}
	
	private void UpdateMesh()
	{
		// Defaults are multiplied by the per-instance scales: radiusScale 2 gives a corner radius
		// of 3.
		GetComponent<MeshFilter>().mesh = FootprintMeshGenerator.MakeFootprintMesh(width, height, radius * radiusScale, lineWidth * lineWidthScale, cornerVerts, uvDensity * uvDensityScale);
	}
	
	public void SetLocked(bool locked)
	{
		// Loaded here instead of in Start so that SetLocked works even if called before Start.
		LoadMaterials();

		// Assigns sharedMaterial, so no per-renderer material copy is created.
		GetComponent<Renderer>().sharedMaterial = locked? materials.LockedMaterial: materials.UnlockedMaterial;
	}

	private void LoadMaterials()
	{
		if(materials == null)
		{
			materials = (Resources.Load("FootprintEffectMaterials") as GameObject).GetComponent<FootprintEffectMaterials>();
		}
	}
}
