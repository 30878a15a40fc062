/*
 * Each frame, if the up axis has drifted from world up, resets it and then reapplies the previous
 * forward direction to keep the heading.
 */
using UnityEngine;

public class AlwaysFaceUp : MonoBehaviour
{
	public Transform thisTransform;
	
	public void Start()
	{
		thisTransform = this.transform;
	}
	
	void Update()
	{
		if (thisTransform.up != Vector3.up)
		{
			Vector3 lastForward = thisTransform.forward;
			thisTransform.up = Vector3.up;
			thisTransform.forward = lastForward;
		}
	}
}
