// Stand-in for the spline plug-in's Spline: a Catmull-Rom curve through the node transforms, parameter 0..1.
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour
{
	/// <summary>The control points, in order; the curve passes through each one.</summary>
	public List<Transform> nodes = new List<Transform>();

	public Vector3 GetPositionOnSpline(float param)
	{
		Vector3 p0, p1, p2, p3;
		float u;
		if (!Segment(param, out p0, out p1, out p2, out p3, out u))
		{
			return nodes.Count == 1 ? nodes[0].position : transform.position;
		}
		return (p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u) + (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u)) * 0.5f;
	}

	/// <summary>The rotation that looks along the curve at param.</summary>
	public Quaternion GetOrientationOnSpline(float param)
	{
		Vector3 p0, p1, p2, p3;
		float u;
		if (!Segment(param, out p0, out p1, out p2, out p3, out u))
		{
			return transform.rotation;
		}
		Vector3 tangent = (p2 - p0) + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (2f * u) + (p1 * 3f - p0 - p2 * 3f + p3) * (3f * u * u);
		if (tangent == Vector3.zero)
		{
			return transform.rotation;
		}
		return Quaternion.LookRotation(tangent);
	}

	/// <summary>
	/// The vector from point to the nearest point of the curve: sampled along the curve, then
	/// refined around the best sample, halving the step each iteration.
	/// </summary>
	public Vector3 GetShortestConnection(Vector3 point, int iterations)
	{
		int samples = Mathf.Max(1, nodes.Count - 1) * 10;
		float step = 1f / samples;
		float best = 0f;
		float bestDistance = float.MaxValue;
		for (int i = 0; i <= samples; i++)
		{
			float d = (GetPositionOnSpline(i * step) - point).sqrMagnitude;
			if (d < bestDistance)
			{
				bestDistance = d;
				best = i * step;
			}
		}
		for (int i = 0; i < iterations; i++)
		{
			step *= 0.5f;
			foreach (float candidate in new float[] { Mathf.Clamp01(best - step), Mathf.Clamp01(best + step) })
			{
				float d = (GetPositionOnSpline(candidate) - point).sqrMagnitude;
				if (d < bestDistance)
				{
					bestDistance = d;
					best = candidate;
				}
			}
		}
		return GetPositionOnSpline(best) - point;
	}

	// The four points of the segment at param (the end points repeated past the ends) and the
	// place u (0..1) within it; false with fewer than two nodes.
	private bool Segment(float param, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3, out float u)
	{
		p0 = p1 = p2 = p3 = Vector3.zero;
		u = 0f;
		int count = nodes.Count;
		if (count < 2)
		{
			return false;
		}
		float s = Mathf.Clamp01(param) * (count - 1);
		int i = Mathf.Min((int)s, count - 2);
		u = s - i;
		p0 = nodes[Mathf.Max(i - 1, 0)].position;
		p1 = nodes[i].position;
		p2 = nodes[i + 1].position;
		p3 = nodes[Mathf.Min(i + 2, count - 1)].position;
		return true;
	}
}
