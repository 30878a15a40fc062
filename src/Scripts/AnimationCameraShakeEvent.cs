/*
 * Animation events call ShakeCamera with an id, which shakes the first CameraShakeSource on this
 * GameObject whose id matches; an unmatched id does nothing.
 */
using UnityEngine;


public class AnimationCameraShakeEvent : MonoBehaviour {

	
	public void ShakeCamera (string id)
	{
		CameraShakeSource source = GetCameraShakeSource(id);
		if (source != null)
		{
			source.Shake();
		}
	}
	
	private CameraShakeSource GetCameraShakeSource(string id)
	{
		CameraShakeSource [] sources = GetComponents<CameraShakeSource>();
		for (int i = 0; i < sources.Length; ++i)
		{
			if (sources[i].id == id)
			{
				return sources[i];
			}
		}
		return null;
	}
}
