// The maker's framework (RProject): a smooth route through given points (the kicked ball's flight).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RProject
{
	/// <summary>
	/// A Catmull-Rom curve through the points (the end points repeated as outer controls), walked by
	/// arc length: t 0..1 is the share of the route's length covered.
	/// </summary>
	[Serializable]
	public class RRoute
	{
		/// <summary>Samples per segment for the arc length table.</summary>
		private const int SAMPLES = 16;

		private List<Vector3> points = new List<Vector3>();
		/// <summary>Route length at sample k (segment k / SAMPLES, local parameter (k % SAMPLES) / SAMPLES).</summary>
		private float[] lengths = new float[0];
		private float length;

		/// <summary>A straight route one unit long along +z until SetOption gives the real points.</summary>
		public RRoute()
		{
			points.Add(Vector3.zero);
			points.Add(Vector3.forward);
			CalculateSegments();
		}

		/// <summary>The points the route goes through, in order (at least two); the route is rebuilt.</summary>
		public void SetOption(List<Vector3> positions)
		{
			points = new List<Vector3>(positions);
			CalculateSegments();
		}

		/// <summary>Builds the arc length table of the route.</summary>
		public void CalculateSegments()
		{
			int segments = Mathf.Max(points.Count - 1, 0);
			lengths = new float[segments * SAMPLES + 1];
			length = 0f;
			if (segments == 0)
				return;
			Vector3 last = points[0];
			for (int k = 1; k < lengths.Length; k++)
			{
				Vector3 p = Position((k - 1) / SAMPLES, ((k - 1) % SAMPLES + 1) / (float)SAMPLES);
				length += (p - last).magnitude;
				lengths[k] = length;
				last = p;
			}
		}

		public float GetLength()
		{
			return length;
		}

		public Vector3 GetPositionOnRoute(float t)
		{
			if (points.Count == 1)
				return points[0];
			int segment;
			float u;
			Locate(t, out segment, out u);
			return Position(segment, u);
		}

		/// <summary>Facing along the route at t (identity where the route does not move).</summary>
		public Quaternion GetOrientationOnRoute(float t)
		{
			if (points.Count < 2)
				return Quaternion.identity;
			int segment;
			float u;
			Locate(t, out segment, out u);
			Vector3 tangent = Tangent(segment, u);
			if (tangent.sqrMagnitude < 1e-10f)
				return Quaternion.identity;
			return Quaternion.LookRotation(tangent);
		}

		/// <summary>The segment and its local parameter at the share t of the length.</summary>
		private void Locate(float t, out int segment, out float u)
		{
			int segments = points.Count - 1;
			float distance = Mathf.Clamp01(t) * length;
			int k = 1;
			while (k < lengths.Length - 1 && lengths[k] < distance)
				k++;
			float from = lengths[k - 1];
			float span = lengths[k] - from;
			float within = span > 0f ? (distance - from) / span : 0f;
			float sample = (k - 1) + within;
			segment = Mathf.Min((int)(sample / SAMPLES), segments - 1);
			u = (sample - segment * SAMPLES) / SAMPLES;
		}

		private Vector3 Control(int i)
		{
			return points[Mathf.Clamp(i, 0, points.Count - 1)];
		}

		private Vector3 Position(int segment, float u)
		{
			Vector3 p0 = Control(segment - 1), p1 = Control(segment), p2 = Control(segment + 1), p3 = Control(segment + 2);
			float u2 = u * u, u3 = u2 * u;
			return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
		}

		private Vector3 Tangent(int segment, float u)
		{
			Vector3 p0 = Control(segment - 1), p1 = Control(segment), p2 = Control(segment + 1), p3 = Control(segment + 2);
			return 0.5f * ((p2 - p0) + 2f * (2f * p0 - 5f * p1 + 4f * p2 - p3) * u + 3f * (3f * p1 - p0 - 3f * p2 + p3) * (u * u));
		}
	}
}
