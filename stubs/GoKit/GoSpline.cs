// Stand-in for GoKit's GoSpline: a path through nodes, a Catmull-Rom curve unless straight lines are asked
// for. buildPath samples it into short straight pieces, so a point is found by its share of the length.
using System.Collections.Generic;
using UnityEngine;

public class GoSpline
{
	const int StepsPerSegment = 10;

	readonly List<Vector3> nodes;
	readonly bool useStraightLines;
	readonly List<Vector3> points = new List<Vector3>();
	readonly List<float> lengths = new List<float>();

	public GoSpline(List<Vector3> nodes, bool useStraightLines)
	{
		this.nodes = nodes;
		this.useStraightLines = useStraightLines;
	}

	public float PathLength { get; private set; }

	public void buildPath()
	{
		points.Clear();
		for (int i = 0; i < nodes.Count - 1; i++)
		{
			for (int s = 0; s < StepsPerSegment; s++)
				points.Add(PointOnSegment(i, s / (float)StepsPerSegment));
		}
		points.Add(nodes[nodes.Count - 1]);
		lengths.Clear();
		PathLength = 0f;
		for (int i = 0; i < points.Count; i++)
		{
			PathLength += i == 0 ? 0f : Vector3.Distance(points[i - 1], points[i]);
			lengths.Add(PathLength);
		}
	}

	Vector3 PointOnSegment(int i, float t)
	{
		Vector3 p1 = nodes[i], p2 = nodes[i + 1];
		if (useStraightLines)
			return Vector3.LerpUnclamped(p1, p2, t);
		Vector3 p0 = i > 0 ? nodes[i - 1] : p1, p3 = i + 2 < nodes.Count ? nodes[i + 2] : p2;
		return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
	}

	/// <summary>The point at share t (0 to 1) of the path's length.</summary>
	public Vector3 getPointOnPath(float t)
	{
		float d = Mathf.Clamp01(t) * PathLength;
		int i = 1;
		while (i < points.Count - 1 && lengths[i] < d)
			i++;
		return Vector3.Lerp(points[i - 1], points[i], Mathf.InverseLerp(lengths[i - 1], lengths[i], d));
	}
}
