/*
 * Each time the object is enabled, plays one random clip from audioClips on channelType; a null or
 * empty array does nothing.
 */
using UnityEngine;
using Utils;

public class PlayRandomSoundOnEnable : MonoBehaviour {

	public AudioClip[] audioClips;
	public AudioChannelType channelType;
	
	void OnEnable()
	{
		if (audioClips != null && audioClips.Length > 0)
		{
			AudioUtils.PlayAudio(this.gameObject, audioClips.PickRandomFromArray(), channelType);
		}
	}

}
