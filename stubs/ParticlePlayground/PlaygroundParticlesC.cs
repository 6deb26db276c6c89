// Stand-in for the Particle Playground plug-in's particle system: it holds its scale and the world
// object it emits from; no particles are made.
using System;
using UnityEngine;

namespace ParticlePlayground
{
	public class PlaygroundParticlesC : MonoBehaviour
	{
		public float scale = 1f;
		public WorldObject worldObject = new WorldObject();
	}

	[Serializable]
	public class WorldObject
	{
		public GameObject gameObject;
	}
}
