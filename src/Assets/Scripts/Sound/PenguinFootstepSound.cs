/*
 * Plays a random step clip at a random pitch on each PlayFootstepSound call and restarts a walking
 * trail particle system. Start must run first, because it adds the AudioSource and creates the
 * trail attached to this object.
 */
using UnityEngine;
using Utils;

public class PenguinFootstepSound : MonoBehaviour
{
	public GameObject walkingTrailPrefab;
	public Transform walkingTrailTransform;
	
	public AudioClip[] stepAudioClips;
	private AudioSource stepAudioSource;
	
	public float pitchRangeUp = 1.5f;
	public float pitchRangeLow = 0.5f;
	
	private Transform cachedTransform;
	
	public void Start()
	{
		stepAudioSource = gameObject.AddComponent<AudioSource>();
		cachedTransform = transform;
		
		GameObject instantiatedTrailGameObject = GameObjectUtils.InstantiateGameObject(walkingTrailPrefab, null);
		walkingTrailTransform = instantiatedTrailGameObject.transform;
		GameObjectUtils.AttachGameObjectToParent(walkingTrailTransform, cachedTransform, true);
		
		// The trail stays stopped until the first step plays it.
		walkingTrailTransform.particleSystem.Stop();

	}
	
	public void PlayFootstepSound()
	{
		AudioClip audioClip = RandomUtils.PickRandomFromArray(stepAudioClips);
		// Pitch is drawn between pitchRangeLow and pitchRangeUp, 0.5 to 1.5 by default.
		stepAudioSource.pitch = RandomUtils.RangeFloat(pitchRangeLow, pitchRangeUp);
		AudioUtils.PlayAudio(stepAudioSource, audioClip, AudioChannelType.Character);
		walkingTrailTransform.particleSystem.Play();
	}
}
