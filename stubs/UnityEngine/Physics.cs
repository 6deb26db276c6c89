// Stand-in for Unity's physics queries (Physics.Raycast, RaycastHit) and colliders (Collider, BoxCollider,
// SphereCollider): a ray is tested against every collider on an active object, and the nearest hit is
// returned. As in Unity, a collider the ray starts inside is not hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Transform transform { get; internal set; }
	}

	public abstract class Collider : Component
	{
		/// <summary>The distance along the ray (direction normalized) to where it enters this collider.</summary>
		internal abstract bool Intersect(Vector3 origin, Vector3 direction, out float distance);

		/// <summary>The world-space box around the collider.</summary>
		public abstract Bounds bounds { get; }
	}

	/// <summary>A box of size around center, in the transform's space (so rotated and scaled with it).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 min = Vector3.one * float.PositiveInfinity, max = Vector3.one * float.NegativeInfinity;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
					min = Vector3.Min(min, corner);
					max = Vector3.Max(max, corner);
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(origin);
			Vector3 d = transform.InverseTransformPoint(origin + direction) - o;
			o -= center;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] * 0.5f;
				if (Mathf.Abs(d[i]) < 1E-08f)
				{
					if (Mathf.Abs(o[i]) > half)
						return false;
					continue;
				}
				float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0f;
		}
	}

	/// <summary>A sphere around center, its radius scaled by the largest axis of the transform's scale.</summary>
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * r);
			}
		}

		internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			Vector3 m = origin - transform.TransformPoint(center);
			float b = Vector3.Dot(m, direction), c = m.sqrMagnitude - r * r;
			float discriminant = b * b - c;
			distance = -b - Mathf.Sqrt(Mathf.Max(discriminant, 0f));
			return c > 0f && b < 0f && discriminant >= 0f;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float nearest = maxDistance;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float distance;
				if (c.Intersect(origin, direction, out distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo.point = origin + direction * distance;
					hitInfo.transform = c.transform;
					found = true;
				}
			}
			return found;
		}
	}
}
