/*
 * On Start, tweens fadeOutAudioSource's volume linearly to 0 over duration. When the tween
 * completes it stops the source, destroys it if destroyAudioSourceOnComplete is set, and removes
 * this component.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class AudioFadeOut : MonoBehaviour
{
	public AudioSource fadeOutAudioSource;
	public bool destroyAudioSourceOnComplete = true;
	
	public float duration = 1.0f;
	
	public void Start()
	{
		HOTween.To(this.fadeOutAudioSource,
				this.duration,
				new TweenParms()
						.Prop("volume",0f)
						.Ease(EaseType.Linear)
						.OnComplete(OnComplete));
	}
	
	
	private void OnComplete()
	{
		this.fadeOutAudioSource.Stop();
		if (this.destroyAudioSourceOnComplete)
		{
			Destroy(this.fadeOutAudioSource);
		}
		GameObject.Destroy(this);
	}

}
