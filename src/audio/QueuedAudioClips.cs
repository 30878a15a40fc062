/*
 * Plays queuedAudioClips in order on audioSource, starting each one after the previous clip, or
 * any clip already set on the source, stops. Each pass plays the front clip and shifts it off the
 * array. With one clip left, it sets loop to loopLastOne and removes the component. A missing or
 * disabled source also removes the component.
 */
using UnityEngine;
using System.Collections;
using Utils;

public class QueuedAudioClips : MonoBehaviour
{
	public AudioChannelType channelType;
	public AudioSource audioSource;
	public AudioClip [] queuedAudioClips;
	public bool loopLastOne;

	void Start()
	{
		StartCoroutine(WaitToPlayNextAudio());
	}
	
	private IEnumerator WaitToPlayNextAudio()
	{	
		if (audioSource != null && audioSource.clip != null)
		{
			yield return StartCoroutine(AudioUtils.WaitForAudioSourceToStop(audioSource));
		}

		if (audioSource == null || !audioSource.enabled)
		{
			Destroy(this);
			yield break;
		}

		AudioUtils.PlayAudio(audioSource, queuedAudioClips[0], channelType);
		
		if (queuedAudioClips.Length == 1)
		{
			audioSource.loop = loopLastOne;
			Destroy(this);
		}
		else
		{
			ArrayUtils.Shift(ref queuedAudioClips);
		}
		StartCoroutine(WaitToPlayNextAudio());
	}
}
