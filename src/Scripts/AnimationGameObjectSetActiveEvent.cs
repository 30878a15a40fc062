/*
 * Lets an animation event call GameObject.SetActive on this object.
 */
using UnityEngine;

public class AnimationGameObjectSetActiveEvent : MonoBehaviour {

	public void SetActive(bool active)
	{
		this.gameObject.SetActive(active);
	}
}
