/*
 * Scrolls the texture of the footprint outline along v each frame, tinting material with color. It
 * applies the same offset to the shared locked material so locked footprints scroll too.
 */
using UnityEngine;

public class FootprintAnimation : MonoBehaviour
{
	public Color color;
	public Material material;
	public float scrollSpeed = 0.3f;

	float offset;

	FootprintEffectMaterials materials;

	void Start()
	{
		// Start must run before LateUpdate uses materials.
		materials = (Resources.Load("FootprintEffectMaterials") as GameObject).GetComponent<FootprintEffectMaterials>();
	}
	
	void LateUpdate()
	{
		Material lockedMaterial = materials.LockedMaterial;

		material.color = color;
		material.mainTextureOffset = new Vector2(0, offset);
		// Changes a shared material, so every renderer using the locked material scrolls with this
		// component's offset.
		lockedMaterial.mainTextureOffset = new Vector2(0, offset);
		offset += Time.deltaTime * scrollSpeed;
		// Keeps offset in 0 to 1: 1.02 becomes 0.02, and the second branch handles a negative
		// scrollSpeed.
		if (offset > 1) 
			offset--;
		if (offset < 0) 
			offset++;
	}
}
