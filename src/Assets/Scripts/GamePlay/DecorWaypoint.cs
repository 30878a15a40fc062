/*
 * Marks a decor spot in the editor with a blue sphere plus forward and up rays.
 */
using UnityEngine;

public class DecorWaypoint : MonoBehaviour 
{
	public void OnDrawGizmos() 
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 0.2f);
		Gizmos.DrawRay(new Ray(transform.position, transform.forward));	
		Gizmos.DrawRay(new Ray(transform.position, transform.up));
	}
}
