/*
 * On enable, plays audioClip on this object. If scaleOthers is set, it also lowers every other
 * tagged source to a quarter of its channel volume. Update restores those volumes once this
 * object's source stops, and OnDisable restores them if the object is disabled first.
 */
using UnityEngine;
using Utils;

public class PlaySoundOnEnable : MonoBehaviour
{
	public AudioClip audioClip;
    public AudioChannelType channelType;
	public bool scaleOthers;

    private const float LOW_VOLUME = 0.25f;
	
	private bool shouldBePlaying = false;
	
	void OnEnable()
	{
		if (audioClip != null)
		{
			AudioUtils.PlayAudio(this.gameObject, audioClip, channelType);

			if (scaleOthers)
			{
				AudioUtils.SetOtherVolumes(audioClip, LOW_VOLUME);
			
				shouldBePlaying = true;
			}
		}
	}

	void Update()
	{
		if (shouldBePlaying && !this.gameObject.audio.isPlaying)
		{	
			RestoreOtherVolumes();
		}
	}
	
	private void RestoreOtherVolumes()
	{
		AudioUtils.SetOtherVolumes(audioClip, 1.0f);
		shouldBePlaying = false;
	}
	
	void OnDisable()
	{
		if (shouldBePlaying)
		{
			RestoreOtherVolumes();
		}
	}
}
