// Stand-in for ProBuilder's pb_Object: an editable mesh object. CreateInstanceWithPoints makes a new object
// whose faces are quads of four points each; it keeps the points, nothing is drawn.
using UnityEngine;

public class pb_Object : MonoBehaviour
{
	public Vector3[] vertices { get; private set; }

	public static pb_Object CreateInstanceWithPoints(Vector3[] points)
	{
		pb_Object pb = new GameObject("Object").AddComponent<pb_Object>();
		pb.vertices = points;
		return pb;
	}
}
