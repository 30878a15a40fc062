/*
 * Animation event handler that plays audioClips[index] on this GameObject through its channel; an
 * index at or beyond the array length is ignored.
 */
using UnityEngine;
using Utils;

public class AnimationAudioEvent : MonoBehaviour
{
	public AudioChannelType channelType;
	public AudioClip [] audioClips;
	
	public void PlayAudioClip(int index)
	{
		if (index < this.audioClips.Length)
		{
			AudioUtils.PlayAudio(this.gameObject, this.audioClips[index], this.channelType);
		}
	}
}
