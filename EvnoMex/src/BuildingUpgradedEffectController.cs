/*
 * Plays the building-upgrade effect. Spawn places a world effect at the given position and
 * destroys it after 15 seconds. It then makes sure one controller instance exists, loading it from
 * Resources if needed, and adds an animated child under fxContainer. The static instance is shared
 * by all spawns. The controller destroys itself once every child has removed itself.
 */
using UnityEngine;

public class BuildingUpgradedEffectController : MonoBehaviour
{
	static BuildingUpgradedEffectController instance;
	
	[SerializeField]
	GameObject fxPrefab;
	
	[SerializeField]
	Transform fxContainer;
	
	[SerializeField]
	float fxDistance = 30;
	
	public static void Spawn(bool useStrongVersion, Vector3 position)
	{
		var worldFxPrefab = Resources.Load<GameObject>(useStrongVersion? "BuildingUpgradedWorldEffect_Exhibit_P": "BuildingUpgradedWorldEffect_Common_P");
		var worldFx = Instantiate(worldFxPrefab);
		worldFx.transform.position = position;
		Destroy(worldFx, 15.0f);
		
		if(instance == null)
		{
			GameObject prefab = Resources.Load<GameObject>("BuildingUpgradedEffect_P");
			// Awake runs during Instantiate and sets instance already, so this assignment stores
			// the same object.
			instance = Instantiate(prefab).GetComponent<BuildingUpgradedEffectController>();
		}
		
		instance.StartEffect(useStrongVersion);
	}
	
	private void StartEffect(bool useStrongVersion)
	{
		// Uses the serialized fxPrefab field, not Spawn's worldFxPrefab.
		GameObject fxInstance = Instantiate(fxPrefab);
		fxInstance.transform.SetParent(fxContainer, false);
		
		var subController = fxInstance.GetComponentInChildren<BuildingUpgradedEffectSubController>();
		subController.Init(useStrongVersion);
	}
	
	void Awake()
	{
		instance = this;
		
		// Places the container fxDistance units along local z, 30 by default.
		fxContainer.localPosition = new Vector3(0, 0, fxDistance);
	}
	
	void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
	}
	
	void Update()
	{
		// Children remove themselves when their animation ends, so the controller goes away once
		// the last one has finished.
		if(fxContainer.childCount <= 0)
		{
			Destroy(gameObject);
		}
	}
}
