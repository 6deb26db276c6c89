using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(GoDummyPath))]
public class PathMeshGenerator : MonoBehaviour
{

	[HideInInspector]
	public pb_Object pbMesh;

	public float width = 1.0f;
	public float divisionLength = 1.0f;
	

	/// <summary>
	/// Casts a ray downward from 2 units above pos for at most 10 units, so it finds ground between
	/// 2 above and 8 below pos; on a miss it returns the world origin instead.
	/// </summary>
	Vector3 SamplePositionIntoGround(Vector3 pos) {
		RaycastHit hit;
		Vector3 newPos = pos + Vector3.up*2.0f;
		Vector3 groundPosition = Vector3.zero;
		if( Physics.Raycast(newPos,Vector3.down,out hit,10.0f) )
		{
			groundPosition = hit.point;
		}
		return groundPosition; 
	}
	


	// builds the path mesh
	public void GenerateMesh()
	{
		// remove old one		
		if( pbMesh )
		{
			// Destroys the previous mesh first, so repeated calls leave one generated mesh.
			GameObject.DestroyImmediate( pbMesh.gameObject );
		}

		GoDummyPath dummyPath = GetComponent<GoDummyPath>();
		GoSpline spline = new GoSpline(dummyPath.nodes, false);
		spline.buildPath();
		
		
		float pathLength = spline.PathLength;
		// Example: path length 10.5 with divisionLength 1 gives 10 segments, each 0.1 of the path;
		// the leftover length is spread across them.
		int divisions = Mathf.FloorToInt(pathLength/divisionLength);
		float percentStep = 1.0f/divisions;
		float pathPercent = 0.0f;

		List<Vector3> points = new List<Vector3>();

		for(int i=0;i<divisions;i++)
		{
			Vector3 pt0 = spline.getPointOnPath(pathPercent);	
			Vector3 pt1 = spline.getPointOnPath(pathPercent + percentStep);

			Vector3 line = pt1-pt0;
			// With up as the second operand, the cross product points to the left of travel,
			// scaled to half the width; the next line mirrors it.
			Vector3 extrudeVecLeft = Vector3.Cross(line.normalized,Vector3.up)*width/2.0f;
			Vector3 extrudeVecRight = Vector3.Cross(Vector3.up,line.normalized)*width/2.0f;

			Vector3 l0 = SamplePositionIntoGround(pt0+extrudeVecLeft);
			Vector3 r0 = SamplePositionIntoGround(pt0+extrudeVecRight);
			Vector3 l1 = SamplePositionIntoGround(pt1+extrudeVecLeft);
			Vector3 r1 = SamplePositionIntoGround(pt1+extrudeVecRight);

				// Each segment adds its four ground-snapped corners in this order: right then left
				// at the start, then right then left at the end.
				points.Add(r0);
				points.Add(l0);
				points.Add(r1);
				points.Add(l1);

			pathPercent += percentStep;				
		}

		pbMesh = pb_Object.CreateInstanceWithPoints(points.ToArray());
		pbMesh.gameObject.transform.parent = transform;
	}

}
