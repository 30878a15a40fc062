/*
 * Trigger volume that reports enter and exit to the BgMusicZoneManager looked up from its parent
 * GameObject. When it becomes the playing zone, it supplies a random clip from bgAudioClips.
 */
using UnityEngine;
using Utils;

public class BgMusicZone : MonoBehaviour
{
	public AudioClip[] bgAudioClips;

	private BgMusicZoneManager manager;

	private void Awake()
	{	
		manager = GameObjectUtils.FindComponentInSelfAndParent<BgMusicZoneManager>(this.transform.parent.gameObject);
	}

	private void OnTriggerEnter()
	{
		manager.OnZoneEnter(this);
	}

	private void OnTriggerExit()
	{
		manager.OnZoneExit(this);
	}

	public AudioClip GetMusicAudioClip()
	{
		return bgAudioClips.PickRandomFromArray();
	}

}
