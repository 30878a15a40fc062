/*
 * Marks a pickup spot. It caches its transform in Awake and draws a green sphere and forward ray
 * in the editor.
 */
using UnityEngine;

public class PickupWaypoint : MonoBehaviour 
{
	public Transform cachedTransform;

	private void Awake()
	{
		this.cachedTransform = this.transform;
	}

	public void OnDrawGizmos() 
	{
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(this.transform.position, 0.2f);
		Gizmos.DrawRay(new Ray(this.transform.position, this.transform.forward));	
	}
}
