// Stand-in for Unity's navigation (NavMesh, NavMeshHit, NavMeshAgent), plain: the baked nav mesh is a set
// of flat walkable rectangles that the host or a test lays down; SamplePosition finds the nearest point
// on them.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public class NavMeshAgent : Behaviour
	{
		/// <summary>A bit per nav mesh area; all areas by default.</summary>
		public int walkableMask { get; set; } = -1;
	}

	public static class NavMesh
	{
		static readonly List<Rect> areas = new List<Rect>();
		static float height;

		/// <summary>Not Unity API: bakes the nav mesh as rectangles in x and z at a height, replacing the last
		/// bake. They are all of area 0, Walkable.</summary>
		public static void Bake(float y, params Rect[] walkable)
		{
			height = y;
			areas.Clear();
			areas.AddRange(walkable);
		}

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit();
			bool found = false;
			if ((areaMask & 1) == 0)
				return false;
			foreach (Rect a in areas)
			{
				var p = new Vector3(Mathf.Clamp(sourcePosition.x, a.xMin, a.xMax), height, Mathf.Clamp(sourcePosition.z, a.yMin, a.yMax));
				float distance = Vector3.Distance(p, sourcePosition);
				if (distance <= maxDistance)
				{
					maxDistance = distance;
					hit.position = p;
					found = true;
				}
			}
			return found;
		}
	}
}
