/*
 * Animation events call PlayAudioGroup with an id, which plays a random clip from the first
 * AudioClipGroup on this GameObject with that id.
 */
using UnityEngine;
using Utils;

public class AnimationAudioGroupEvent : MonoBehaviour
{
	public void PlayAudioGroup(string groupId)
	{
		AudioClipGroup group = GetGroup(groupId);
		// A null groupId can match a group whose id is null; this check skips playing in that
		// case.
		if (group != null && group.id != null)
		{
			group.PlayAudioClip();
		}
	}
	
	private AudioClipGroup GetGroup(string id)
	{
		AudioClipGroup [] audioClipGroups = GetComponents<AudioClipGroup>();
		for (int i = 0; i < audioClipGroups.Length; i++)
		{
			if (audioClipGroups[i].id == id)
			{
				return audioClipGroups[i];
			}
		}
		return null;
	}
}
