/*
 * Turns a group of pickup waypoint objects into a row of fish pickups along a track object.
 * CreateFromGroupGameObject collects and orders the waypoints. CreatePickups samples positions and
 * rotations along their path at even ratios and hands them to the fish pickup generator.
 * ReturnPickupsToPool calls Destroy on every Pickup under the waypoints' parent.
 */
using UnityEngine;
using Utils;
using System.Collections.Generic;

public class PickupWaypointGroup
{
	private PickupWaypoint[] pickupWaypoints;
	
	public PickupWaypointGroup(PickupWaypoint[] pickupWaypoints)
	{
		this.pickupWaypoints = pickupWaypoints;
	}
	
	public static PickupWaypointGroup CreateFromGroupGameObject(GameObject groupGameObject, TrackObject trackObject)
	{
		PickupWaypoint[] waypoints = GameObjectUtils.FindComponentsInChildren<PickupWaypoint>(groupGameObject, 0);
		if (waypoints.Length > 0)
		{
			// Sort the waypoints by distance to start waypoint
			Vector3 startWaypointPosition = trackObject.GetStartWaypointPosition();
			Vector3 endWaypointPosition = trackObject.GetEndWaypointPosition();
			
			// The comparator returns 1 when x's t is smaller, so waypoints sort by descending t on
			// the line given end point first.
			System.Array.Sort(waypoints, delegate(PickupWaypoint x, PickupWaypoint y) 
			{
				float tX = MathUtils.GetTOnLine(endWaypointPosition, startWaypointPosition, x.cachedTransform.position); 
				float tY = MathUtils.GetTOnLine(endWaypointPosition, startWaypointPosition, y.cachedTransform.position); 
				
				if (tX < tY)
				{
					return 1;
				}
				else if (tY < tX)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			});
			
			return new PickupWaypointGroup(waypoints);
		}
		
		// A group with no waypoints yields null instead of an object.
		return null;
	}
	
	public void CreatePickups(TrackSections.TrackSection trackSection)
	{
		Vector3[] waypoints = new Vector3 [pickupWaypoints.Length];
		Quaternion[] rotations = new Quaternion[pickupWaypoints.Length];
		for (int i = 0; i < pickupWaypoints.Length; i++) {
			waypoints[i] = pickupWaypoints[i].cachedTransform.position;
			rotations[i] = pickupWaypoints[i].cachedTransform.rotation;
		}
		
		List<Vector3> pickupPositions = new List<Vector3>();
		List<Quaternion> pickupRotations  = new List<Quaternion>();
		
		float sizeStep = GetPickupStepSize (GetWaypointPathLength (waypoints));
		float ratio = 0;
		// Ratios start at 0 and stop before 1. A path of length 7.5 gives floor(3) = 3 pickups and
		// step 0.25, and samples at 0, 0.25, 0.5 and 0.75.
		while (ratio < 1.0f) {
			
			// position + rotation
			pickupPositions.Add (GetPointOnWaypointPath (waypoints, ratio));
			pickupRotations.Add (GetRotationOnWaypointPath (rotations, ratio));
			
			ratio += sizeStep;
		}
		
		MainGame.instance.fishPickupGenerator.GenerateFishPickups( pickupPositions, pickupRotations, GetPickupParent(), trackSection);

	}
	
	/// <summary>
	/// Pickups are generated under this parent, which is why ReturnPickupsToPool searches it.
	/// </summary>
	private Transform GetPickupParent()
	{
		return pickupWaypoints[0].cachedTransform.parent;
	}
	
	private float GetPickupStepSize(float pathLength)
	{
		float stepSize = 1;
		// A zero length, as with a single waypoint, gives step 1 and so exactly one pickup at
		// ratio 0.
		if (pathLength > 0)
		{
			int pickupCount = Mathf.FloorToInt(pathLength * 0.4f);
			stepSize = 1.0f / (pickupCount + 1);
		}
		return stepSize;
	}
	
	public Vector3 GetPointOnWaypointPath(Vector3[] points, float ratio)
	{
		if (points.Length > 1)
		{
			return iTween.PointOnPath(points, ratio);
		}
		return points[0];
	}
	
	public Quaternion GetRotationOnWaypointPath(Quaternion[] rotations, float ratio)
	{
		if (rotations.Length > 1)
		{
			if (ratio >= 1)
			{
				return rotations[rotations.Length - 1];
			}
			
			// Rotations are blended linearly by waypoint index. With 3 rotations and ratio 0.75,
			// segment 1 and a local ratio of 0.5 land halfway between rotations[1] and
			// rotations[2].
			int segment = Mathf.FloorToInt((rotations.Length-1)*ratio);
			
			// Local segment ratio
			float partRatio = 1.0f / (rotations.Length-1);
			float segmentRatio = (ratio - segment * partRatio) / partRatio;
			
			Quaternion a = rotations[segment];
			Quaternion b = rotations[segment+1];
			return Quaternion.Lerp(a, b, segmentRatio);
		}
		return rotations[0];
	}
	
	public float GetWaypointPathLength(Vector3[] points)
	{
		if (pickupWaypoints.Length > 1)
		{
			return iTween.PathLength(points);
		}
		return 0;
	}
	
	public void ReturnPickupsToPool()
	{
		Pickup[] pickups = GetPickupParent().gameObject.GetComponentsInChildren<Pickup>();
		foreach (Pickup pickup in pickups)
		{
			pickup.Destroy();
		}
	}
}
