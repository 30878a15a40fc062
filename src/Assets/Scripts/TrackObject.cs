/*
 * Wraps one track piece instantiated under the root scene and answers geometry questions about it.
 * Its waypoints are gathered lazily and reordered by following nextWaypoint links from the start
 * waypoint, so index 0 is the start and the last index is the end. The base geometry treats the
 * piece as a straight line between those two points, and its geometry methods are virtual. Pieces
 * are placed by shifting and turning the whole object so that the start or end waypoint meets a
 * given point. Pickups come from a default group plus a random choice of tagged groups, and
 * Destroy returns them to their pool before destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;

using Utils;




public class TrackObject
{
	private GameObject 	_gameObject;
	private Transform	_transform;
	private TrackWaypoint[] _waypoints;
	private PickupWaypointGroup[] _pickupWaypointGroups;
	/// <summary>
	/// Group built from the piece's whole GameObject; when it is not null, its pickups are created
	/// in addition to any chosen tagged groups.
	/// </summary>
	private PickupWaypointGroup defaultPickupWaypointGroup;

	/// <summary>
	/// Cached length; 0 means not yet computed.
	/// </summary>
	private float 		_pathLength;

	public TrackObject(string name, bool flipped)
	{
		_gameObject = BradevioMainController.instance.InstantiateGameObjectUnderRootScene(name);
		_transform = _gameObject.transform;

		if(flipped)
        {
			// Flipping happens before the default pickup group is built, so that group sees the
			// mirrored piece.
			Flip();
		}

		defaultPickupWaypointGroup = PickupWaypointGroup.CreateFromGroupGameObject(gameObject, this);
	}

	private void Flip()
	{
		// Mirrors the piece on its local x axis, then negates each waypoint's yaw to match the
		// mirror; for example, a yaw of 30 becomes -30, which reads back as 330.
		transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		foreach(TrackWaypoint waypoint in waypoints)
		{
			Quaternion rot = waypoint.cachedTransform.rotation;
			Vector3 Eular = rot.eulerAngles;
			rot.eulerAngles = new Vector3(Eular.x,-Eular.y,Eular.z);
			waypoint.cachedTransform.rotation = rot;
		}
	}

    public GameObject gameObject
	{
		get
		{
			return _gameObject;
		}
	}
	public Transform transform
	{
		get
		{
			return _transform;
		}
	}
	public TrackWaypoint[] waypoints
	{
		get
		{
			if(_waypoints == null)
			{
				// GetComponentsInChildren only fixes the array size, and the loop overwrites it in
				// link order. If the chain is shorter than the array, the tail keeps its unordered
				// entries; if there is no start waypoint, the array stays as found.
				_waypoints = gameObject.GetComponentsInChildren<TrackWaypoint>();

				int waypointIndex = 0;
				TrackWaypoint linkedList = FindStartWaypoint(_waypoints);
				for(TrackWaypoint waypoint = linkedList; waypoint != null; waypoint = waypoint.nextWaypoint)
				{
					_waypoints[waypointIndex++] = waypoint;
				}
			}
			return _waypoints;
		}
	}
	public PickupWaypointGroup[] pickupWaypointGroups
	{
		get
		{
			if(_pickupWaypointGroups == null)
			{
				// Each child tagged PickupGroup becomes a group, and children for which
				// CreateFromGroupGameObject returns null are dropped.
				GameObject[] groupObjects = Utils.GameObjectUtils.FindChildrenWithTag(gameObject, "PickupGroup");
				List<PickupWaypointGroup> pickupWaypointGroups = new List<PickupWaypointGroup>();
				foreach(GameObject groupObject in groupObjects)
				{
					PickupWaypointGroup pickupWaypointGroup = PickupWaypointGroup.CreateFromGroupGameObject(groupObject, this);
					if(pickupWaypointGroup != null)
					{
						pickupWaypointGroups.Add(pickupWaypointGroup);
					}
				}

				_pickupWaypointGroups = pickupWaypointGroups.ToArray();
			}

			return _pickupWaypointGroups;
		}
	}


	private TrackWaypoint FindStartWaypoint(TrackWaypoint [] waypoints)
	{
		foreach(TrackWaypoint candidate in waypoints)
		{
			if(candidate.IsStartWaypoint())
			{
				return candidate;
			}
		}

		return null;
	}
	
	public TrackWaypoint GetStartWaypoint()
	{
		// Depends on the link ordering in waypoints, which puts the chain's start at index 0.
		return waypoints[0];
	}

	public TrackWaypoint GetEndWaypoint()
	{
		return waypoints[waypoints.Length - 1];
	}
	
	public Vector3 GetStartWaypointPosition()
	{
		return GetStartWaypoint().cachedTransform.position;
	}

	public Vector3 GetEndWaypointPosition()
	{
		return GetEndWaypoint().cachedTransform.position;
	}

	public void MatchPositionOffset(Vector3 newPosition, Vector3 existingPosition)
	{
		// Moves the whole piece so that existingPosition lands on newPosition; for example,
		// existing (0,0,5) and new (2,0,5) shift it by (2,0,0).
		transform.position += newPosition - existingPosition;
	}

	public void MatchRotationOffset(Quaternion rotation, Quaternion existingRotation, Vector3 rotateCenter)
	{
		// Only yaw is matched, using the shortest signed difference; for example, going from 350
		// to 10 gives +20, not -340.
		Vector3 deltaRotation = new Vector3(0.0f, Mathf.DeltaAngle(existingRotation.eulerAngles.y, rotation.eulerAngles.y), 0.0f);

		float deltaRotationAngle;
		Vector3 deltaRotationAxis;
	    Quaternion.Euler(deltaRotation).ToAngleAxis(out deltaRotationAngle, out deltaRotationAxis);
		// Rotating about rotateCenter keeps that point fixed while the rest of the piece turns.
		transform.RotateAround(rotateCenter, deltaRotationAxis, deltaRotationAngle);
	}

	public void MatchStartWaypointToDirectionalPosition(DirectionalPoint3 directionalPoint)
	{
		TrackWaypoint startWaypoint = GetStartWaypoint();
		Transform startWaypointTransform = startWaypoint.cachedTransform;
		// Position is matched first, then rotation about the waypoint's new position, so the turn
		// leaves the waypoint on the point.
		MatchPositionOffset(directionalPoint.position, startWaypointTransform.position);
		MatchRotationOffset(directionalPoint.rotation, startWaypointTransform.rotation, startWaypointTransform.position);
	}

	public void MatchEndWaypointToDirectionalPosition(DirectionalPoint3 directionalPoint)
    {
        TrackWaypoint endWaypoint = GetEndWaypoint();
        Transform endWaypointTransform = endWaypoint.cachedTransform;
		MatchPositionOffset(directionalPoint.position, endWaypointTransform.position);
        MatchRotationOffset(directionalPoint.rotation, endWaypointTransform.rotation, endWaypointTransform.position);
	}

	public bool IsPointPastTrack(Vector3 point)
	{
		TrackWaypoint endWaypoint = GetEndWaypoint();
		// Counts as past once the point is level with or beyond the end waypoint along its
		// forward; for example, with forward (0,0,1), an end at z=10 and a point at z=10, dot is
		// 0, which counts as past.
		float dot = Vector3.Dot(point - endWaypoint.cachedTransform.position, endWaypoint.forward);
		return dot >= 0.0f;
	}

	public bool IsPointABeforeBOnTrackPath(Vector3 pointA, Vector3 pointB)
	{
		Vector3 start = GetStartWaypointPosition();
		Vector3 end = GetEndWaypointPosition();

		// End is passed before start, so t grows toward the start, the reverse of
		// GetPathLengthTravelled; a larger t therefore means earlier on the path.
		float tA = MathUtils.GetTOnLine(end, start, pointA);
		float tB = MathUtils.GetTOnLine(end, start, pointB);

		return tA > tB;
	}

	public virtual Vector3 GetClosestPointOnTrackPath(Vector3 point)
	{
		return MathUtils.GetClosestPointOnLine(GetEndWaypointPosition(), GetStartWaypointPosition(), point);
	}

	public virtual Vector3 GetForwardVectorAtPoint(Vector3 point, float speed)
	{
		Vector3 forward = GetEndWaypoint().forward.normalized;
		// Heading comes from the end waypoint, while y is replaced by the slope of the
		// start-to-end line; the result is not renormalized.
		forward.y = (GetEndWaypointPosition() - GetStartWaypointPosition()).normalized.y;
		return forward;
	}

    public virtual float GetCameraHeightAtPoint(Vector3 point)
    {
        return GetClosestPointOnTrackPath(point).y;
    }

    public virtual Quaternion GetCameraRotationAtPoint(Vector3 point)
    {
        return GetEndWaypoint().cachedTransform.rotation;
    }

	public virtual Vector3 GetEularAngleDeltaPerPathLengthUnit()
	{
		// The total change in Euler angles from start to end, divided by the path length, gives
		// degrees per unit of length.
		return MathUtils.DeltaEularAngles(GetStartWaypoint().cachedTransform.eulerAngles, GetEndWaypoint().cachedTransform.eulerAngles) / pathLength;
	}

	public virtual Vector3 GetUpVector(Vector3 point)
	{
		return GetStartWaypoint().cachedTransform.up;
	}

	public virtual float CalculatePathLength()
	{
		return (GetStartWaypointPosition() - GetEndWaypointPosition()).magnitude;
	}

	public float pathLength
	{
		get 
		{
			// A computed length of exactly 0 is recomputed on each read.
			if(_pathLength == 0.0f)
			{
				_pathLength = CalculatePathLength();
			}

			return _pathLength;
		}
	}

	public virtual float GetPathLengthTravelled(Vector3 point)
	{
		return pathLength * MathUtils.GetTOnLine(GetStartWaypointPosition(), GetEndWaypointPosition(), point);
	}

	public void CreatePickups(TrackSections.TrackSection trackSection)
	{
		if(defaultPickupWaypointGroup != null)
		{
			defaultPickupWaypointGroup.CreatePickups(trackSection);
		}

		// Tagged groups are used only when the piece has some and the description asks for at
		// least one. The count is capped at the number of groups, so 3 requested with 2 groups
		// gives 2, each drawn from a RandomBucket.
		if(pickupWaypointGroups.Length > 0 && trackSection.trackSectionDescription.pickupGroups > 0)
		{
			RandomBucket<PickupWaypointGroup> randomPickupBucket = new RandomBucket<PickupWaypointGroup>(pickupWaypointGroups);
			
			int pickUpGroupsToSpawn = Mathf.Min(trackSection.trackSectionDescription.pickupGroups, pickupWaypointGroups.Length);
			
			for(int i = 0; i < pickUpGroupsToSpawn; ++i)
			{
				PickupWaypointGroup pickupWaypointGroup = randomPickupBucket.NextItem();
				
				pickupWaypointGroup.CreatePickups (trackSection);
			}
		}
	}

	public void Destroy()
	{
		if(defaultPickupWaypointGroup != null)
		{
			defaultPickupWaypointGroup.ReturnPickupsToPool();
		}

		// Reading pickupWaypointGroups here builds the groups if they have never been read.
		foreach(PickupWaypointGroup pickupWaypointGroup in pickupWaypointGroups)
		{
			pickupWaypointGroup.ReturnPickupsToPool();
		}

		if(gameObject != null)
		{
			GameObject.Destroy(gameObject);
			// Clearing the field makes a second Destroy skip the destroy.
			_gameObject = null;
		}
	}
}
