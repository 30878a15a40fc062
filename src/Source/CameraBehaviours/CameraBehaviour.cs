/*
 * Base class for camera modes sharing one GameObject: each mode disables itself in Awake, and
 * enabling one mode turns off every other CameraBehaviour on that object, so the modes hand
 * control to one another.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
	private CameraBehaviour[] cameraBehaviours;

	public CameraBehaviour()
	{
	}

	public virtual void Awake()
	{
		this.cameraBehaviours = GetComponents<CameraBehaviour>();
		enabled = false;
	}

	public virtual void OnEnable()
	{
		for (int i = 0; i < this.cameraBehaviours.Length; i++) {
			CameraBehaviour cameraBehaviour = this.cameraBehaviours[i];
			if (cameraBehaviour == this) {
				continue;
			}
			cameraBehaviour.enabled = false;
		}
	}
}
