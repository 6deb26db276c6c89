/*
 * Builds scaffolding and a dust particle effect for a building or bridge under construction.
 * Create loads the prefab and instantiates it, then Init parents it and enables the scaffolding
 * that matches the type. Init also sets the particle scale and the world object the particles use.
 * With no particle source given, Init detaches one of the prefab's built-in sources and uses that.
 * OnDestroy removes both built-in sources, because a detached one is no longer destroyed with this
 * hierarchy.
 */
using UnityEngine;

public class ConstructionEffectController : MonoBehaviour
{
	[SerializeField]
	ParticlePlayground.PlaygroundParticlesC particles;
	
	[SerializeField]
	GameObject buildingScaffolding;

	[SerializeField]
	GameObject bridgeScaffolding;
	
	[SerializeField]
	GameObject buildingScaffoldingParticleSource;

	[SerializeField]
	GameObject bridgeScaffoldingParticleSource;

	public enum  ScaffoldingType
	{
		None,
		Building,
		Bridge
	}
	
	public static ConstructionEffectController Create(Transform parent, GameObject particleSource, float particleScale, ScaffoldingType scaffoldingType)
	{
		GameObject prefab = Resources.Load<GameObject>("ConstructionEffect_P");
		ConstructionEffectController controller = Instantiate(prefab).GetComponent<ConstructionEffectController>();
		controller.Init(parent, particleSource, particleScale, scaffoldingType);
		return controller;
	}
	
	private void Init(Transform parent, GameObject particleSource, float particleScale, ScaffoldingType scaffoldingType)
	{
		// worldPositionStays false keeps the prefab's local offset relative to the new parent.
		transform.SetParent(parent, false);
		// With ScaffoldingType.None, both scaffoldings stay inactive.
		buildingScaffolding.SetActive(scaffoldingType == ScaffoldingType.Building);
		bridgeScaffolding.SetActive(scaffoldingType == ScaffoldingType.Bridge);
		
		particles.scale = particleScale;
        if (particleSource == null)
        {
            if (scaffoldingType == ScaffoldingType.Building)
            {
                // Detached to the scene root, so it no longer follows or dies with this object;
                // OnDestroy cleans it up.
                buildingScaffoldingParticleSource.transform.SetParent(null);
                particleSource = buildingScaffoldingParticleSource;
            }
            else
            {
                // Reached for both Bridge and None, so None with no source also uses the bridge
                // source.
                bridgeScaffoldingParticleSource.transform.SetParent(null);
                particleSource = bridgeScaffoldingParticleSource;
            }
        }

		particles.worldObject.gameObject = particleSource;
	}
	
	void OnDestroy()
	{
		// Destroys both sources whether or not they were detached, and the null checks skip ones
		// already gone.
		if(buildingScaffoldingParticleSource != null)
		{
			Destroy(buildingScaffoldingParticleSource);
		}
		if(bridgeScaffoldingParticleSource != null)
		{
			Destroy(bridgeScaffoldingParticleSource);
		}
	}
}
