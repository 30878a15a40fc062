/*
 * Collects the Animations on this object and its children at Start. Destroys the whole GameObject
 * on the first Update in which none of them is playing, including when none were found.
 */
using UnityEngine;

public class DestroyOnAnimationFinish : MonoBehaviour
{
	public Animation [] animations;
	
	void Start()
	{
		animations = GetComponentsInChildren<Animation>();
	}
	
	void Update()
	{
		if (!IsAnimationPlaying())
		{
			Destroy(this.gameObject);
		}
	}
	
	private bool IsAnimationPlaying()
	{
		for (int i = 0; i < animations.Length; i++)
		{
			if (animations[i].isPlaying)
			{
				return true;
			}
		}
		return false;
	}
}
