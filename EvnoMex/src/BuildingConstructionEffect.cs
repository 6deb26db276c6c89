/*
 * Toggles a construction look on a building. Show creates one ConstructionEffectController under
 * anchor and hides hideObject, and Hide destroys it and shows hideObject again. The effectInstance
 * null checks make repeated Show or Hide calls do nothing.
 */
using UnityEngine;

public class BuildingConstructionEffect : MonoBehaviour
{
	public Transform anchor;
	public float dustParticleScale = 1;
	public GameObject dustParticleSource;
	public ConstructionEffectController.ScaffoldingType scaffoldingType = ConstructionEffectController.ScaffoldingType.Building;
	public GameObject hideObject;
	
	ConstructionEffectController effectInstance;
	
	void Awake()
	{
		
	}
	
	public void Show()
	{
		if(effectInstance == null)
		{
			// A null dustParticleSource makes Create fall back to the scaffolding's own particle
			// source.
			effectInstance = ConstructionEffectController.Create(anchor, dustParticleSource, dustParticleScale, scaffoldingType);
			if(hideObject != null)
			{
				hideObject.SetActive(false);
			}
		}
	}
	
	public void Hide()
	{
		if(effectInstance != null)
		{
			Destroy(effectInstance.gameObject);
			effectInstance = null;
			if(hideObject != null)
			{
				hideObject.SetActive(true);
			}
		}
	}
}
