/*
 * Links track waypoints into a two-way chain. Each waypoint's next is set in the inspector, and
 * Awake sets the back link on that next one. A waypoint with no previous is a start, and one with
 * no next is an end. In the editor the start waypoint walks the chain and, with four or more
 * points, draws a red Bezier curve through them in ten segments.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

public class TrackWaypoint : MonoBehaviour
{
	public Transform cachedTransform;
	public TrackWaypoint nextWaypoint;
	
	private TrackWaypoint _prevWaypoint;

	public void Awake()
	{
		this.cachedTransform = this.transform;
		if (this.nextWaypoint != null)
		{
			// prevWaypoint stays null until the previous waypoint's Awake runs, so before then
			// every waypoint reports itself as a start.
			this.nextWaypoint.prevWaypoint = this;
		}
	}

	public Vector3 forward
	{
		get
		{
			return this.transform.forward;
		}
	}

	public TrackWaypoint prevWaypoint 
	{
		get 
		{
			return this._prevWaypoint;
		}
		set
		{
			this._prevWaypoint = value;
		}
	}

	public bool IsStartWaypoint() 
	{
		return this.prevWaypoint == null;
	}
	
	public bool IsEndWaypoint() 
	{
		return this.nextWaypoint == null;
	}

	public TrackWaypoint GetEndWaypoint()
	{
		if (this.nextWaypoint == null) 
		{
			return this;
		} 
		else 
		{
			// Recurses along nextWaypoint, one call per remaining link, so the chain has to end.
			return this.nextWaypoint.GetEndWaypoint();
		}
	}

	public DirectionalPoint3 ToDirectionalPoint3() 
	{
		return new DirectionalPoint3 (this.transform.position, this.transform.rotation);
	}
	
	public void OnDrawGizmos() 
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(this.transform.position, 0.2f);
		Gizmos.DrawRay(new Ray(this.transform.position, this.forward));
		Gizmos.DrawRay(new Ray(this.transform.position, this.transform.up));
		
		if (IsStartWaypoint ()) 
		{
			TrackWaypoint[] waypoints = GetAllWaypointsBelow();
			if (waypoints.Length >= 4)
			{
				Gizmos.color = Color.red;
				
				Vector3[] positions = GameObjectUtils.GetPositionVectors(waypoints);
				
				Vector3 startPosition = BezierUtils.FindBezierPoint (0, positions);
				for (int i = 1; i <= 10; i++) 
				{
					Vector3 position = BezierUtils.FindBezierPoint (((float)i / 10), positions);
					Gizmos.DrawLine (startPosition, position);
					startPosition = position;
				}
			}
			
		}
	}
	
	private TrackWaypoint[] GetAllWaypointsBelow() 
	{
		
		List <TrackWaypoint> waypoints = new List<TrackWaypoint> ();
		TrackWaypoint nextWaypoint = this;
		
		while (nextWaypoint != null) 
		{
			waypoints.Add (nextWaypoint);
			nextWaypoint = nextWaypoint.nextWaypoint;
		}
		
		return waypoints.ToArray ();
	}

}
