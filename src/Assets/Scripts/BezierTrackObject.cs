using UnityEngine;
using Utils;

public class BezierTrackObject : TrackObject
{
	private const int PATH_LENGTH_STEPS = 20;

	public BezierTrackObject(string name, bool flipped) : base(name, flipped)
	{
	}

	private Vector3[] GetControlPoints()
	{
		TrackWaypoint[] trackWaypoints = waypoints;
		int last = trackWaypoints.Length - 1;
		return new Vector3[]
		{
			trackWaypoints[0].cachedTransform.position,
			trackWaypoints[1].cachedTransform.position,
			trackWaypoints[last - 1].cachedTransform.position,
			trackWaypoints[last].cachedTransform.position
		};
	}

	private float GetTAtPoint(Vector3[] controlPoints, Vector3 point)
	{
		Vector2[] horizontalControlPoints = new Vector2[controlPoints.Length];
		for (int i = 0; i < controlPoints.Length; i++)
		{
			horizontalControlPoints[i] = new Vector2(controlPoints[i].x, controlPoints[i].z);
		}
		return BezierUtils.NearestPointOnCurve(new Vector2(point.x, point.z), horizontalControlPoints).t;
	}

	private Vector3 GetTangent(Vector3[] p, float t)
	{
		float u = 1f - t;
		return (p[1] - p[0]) * (3f * u * u) + (p[2] - p[1]) * (6f * u * t) + (p[3] - p[2]) * (3f * t * t);
	}

	private float GetPathLengthToT(Vector3[] controlPoints, float t)
	{
		float length = 0f;
		Vector3 previous = controlPoints[0];
		for (int i = 1; i <= PATH_LENGTH_STEPS; i++)
		{
			float stepT = Mathf.Min(t, (float)i / PATH_LENGTH_STEPS);
			Vector3 current = BezierUtils.FindBezierPoint(stepT, controlPoints);
			length += (current - previous).magnitude;
			previous = current;
			if (stepT >= t)
			{
				break;
			}
		}
		return length;
	}

	public override Vector3 GetClosestPointOnTrackPath(Vector3 point)
	{
		Vector3[] controlPoints = GetControlPoints();
		return BezierUtils.FindBezierPoint(GetTAtPoint(controlPoints, point), controlPoints);
	}

	public override Vector3 GetForwardVectorAtPoint(Vector3 point, float speed)
	{
		Vector3[] controlPoints = GetControlPoints();
		float t = GetTAtPoint(controlPoints, point) + 0.5f * speed / pathLength;
		return GetTangent(controlPoints, Mathf.Min(t, 1f)).normalized;
	}

	public override Quaternion GetCameraRotationAtPoint(Vector3 point)
	{
		Vector3[] controlPoints = GetControlPoints();
		return Quaternion.LookRotation(GetTangent(controlPoints, GetTAtPoint(controlPoints, point)), Vector3.up);
	}

	public override float CalculatePathLength()
	{
		return GetPathLengthToT(GetControlPoints(), 1f);
	}

	public override float GetPathLengthTravelled(Vector3 point)
	{
		Vector3[] controlPoints = GetControlPoints();
		return GetPathLengthToT(controlPoints, GetTAtPoint(controlPoints, point));
	}
}
