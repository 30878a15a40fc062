/*
 * Holds a set of clips under an id and a channel. PlayAudioClip picks one at random and plays it
 * on this GameObject through AudioUtils, skipping when no clip comes back.
 */
using UnityEngine;
using Utils;

public class AudioClipGroup : MonoBehaviour
{
	public string id;
	
	public AudioChannelType channelType;
	public AudioClip [] audioClips;
	
	public AudioClip PickRandom()
	{
		if (audioClips != null)
		{
			return audioClips.PickRandomFromArray();
		}
		return null;
	}

	public void PlayAudioClip()
	{
		AudioClip pickedClip = PickRandom();
		if (pickedClip != null)
		{
			AudioUtils.PlayAudio(this.gameObject, pickedClip, this.channelType);
		}
	}
}
