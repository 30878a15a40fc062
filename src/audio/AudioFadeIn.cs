/*
 * On Start, tweens fadeInAudioSource's volume from 0 up to its current value over duration with an
 * exponential ease-in, then removes this component.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;


public class AudioFadeIn : MonoBehaviour
{
	public AudioSource fadeInAudioSource;
	public float duration = 1.0f;
	
	public void Start()
	{
		HOTween.From(this.fadeInAudioSource,
				this.duration,
				new TweenParms()
						.Prop("volume",0f)
						.Ease(EaseType.EaseInExpo)
						.OnComplete(OnComplete));
	}
	
	
	private void OnComplete()
	{
		GameObject.Destroy(this);
	}

}
