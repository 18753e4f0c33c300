// Replacement for the spline asset that can't be had here: a Catmull-Rom curve through its nodes, end points repeated.
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour
{
	public List<SplineNode> SplineNodes = new List<SplineNode>();

	// Parameter 0 is the first node and 1 the last; the segments share the range evenly.
	public Vector3 GetPositionOnSpline(float param)
	{
		int i = Segment(ref param);
		Vector3 p0 = Point(i - 1), p1 = Point(i), p2 = Point(i + 1), p3 = Point(i + 2);
		float t = param, t2 = t * t, t3 = t2 * t;
		return (p1 * 2 + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * t2 + (p1 * 3 - p0 - p2 * 3 + p3) * t3) * 0.5f;
	}

	public Quaternion GetOrientationOnSpline(float param)
	{
		return Quaternion.LookRotation(GetPositionOnSpline(Mathf.Clamp(param + 0.001f, 0, 1)) - GetPositionOnSpline(Mathf.Clamp(param - 0.001f, 0, 1)));
	}

	public float GetCustomValueOnSpline(float param)
	{
		int i = Segment(ref param);
		return SplineNodes[i].customValue + (SplineNodes[i + 1].customValue - SplineNodes[i].customValue) * param;
	}

	// Samples every step from start to end, then refines around the best, halving the step each time.
	public float GetClosestPointParam(Vector3 point, int iterations, float start, float end, float step)
	{
		float best = start, bestDistance = Vector3.Distance(point, GetPositionOnSpline(start));
		int count = (int)((end - start) / step + 0.5f);
		for (int i = 0; i <= count; i++)
			Closer(point, ref best, ref bestDistance, Mathf.Clamp(start + i * step, start, end));
		for (int i = 0; i < iterations; i++)
		{
			step *= 0.5f;
			float around = best;
			Closer(point, ref best, ref bestDistance, Mathf.Clamp(around - step, start, end));
			Closer(point, ref best, ref bestDistance, Mathf.Clamp(around + step, start, end));
		}
		return best;
	}

	// A new node at node's position, right after it.
	public SplineNode AddSplineNode(SplineNode node)
	{
		SplineNode added = new GameObject("SplineNode").AddComponent<SplineNode>();
		added.transform.position = node.transform.position;
		SplineNodes.Insert(SplineNodes.IndexOf(node) + 1, added);
		return added;
	}

	// Keeps param as best if it lies nearer point.
	void Closer(Vector3 point, ref float best, ref float bestDistance, float param)
	{
		float distance = Vector3.Distance(point, GetPositionOnSpline(param));
		if (distance < bestDistance)
		{
			best = param;
			bestDistance = distance;
		}
	}

	// The segment that param falls in; param becomes the place within it, 0 to 1.
	int Segment(ref float param)
	{
		float s = Mathf.Clamp(param, 0, 1) * (SplineNodes.Count - 1);
		int i = (int)Mathf.Clamp((float)System.Math.Floor(s), 0, SplineNodes.Count - 2);
		param = s - i;
		return i;
	}

	Vector3 Point(int i)
	{
		return SplineNodes[(int)Mathf.Clamp(i, 0, SplineNodes.Count - 1)].transform.position;
	}
}

public class SplineNode : MonoBehaviour
{
	public float customValue;
}

// The mesh maker is a renderer: nothing here calls it.
public class SplineMesh : MonoBehaviour
{
}
