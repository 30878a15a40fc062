/*
 * Plays a pickup sound on each combo pickup event, with pitch rising with the combo count. From a
 * count of 10 a separate max clip plays instead. Start creates both AudioSources and subscribes to
 * the event, and OnDestroy unsubscribes if the event manager still exists.
 */
using UnityEngine;

public class CoinPickupAudioPlayer : MonoBehaviour
{
	public AudioClip pickupAudioClip;
	public AudioClip maxPickupAudioClip;
	
	private AudioSource audioSource;
	private AudioSource maxPickupAudioSource;
	public float maxPitch = 2f;
	
	
	// Use this for initialization
	void Start ()
	{
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;
		
		maxPickupAudioSource = gameObject.AddComponent<AudioSource>();
		maxPickupAudioSource.playOnAwake = false;
		
		audioSource.clip = pickupAudioClip;
		maxPickupAudioSource.clip = maxPickupAudioClip;
		
		GameEventManager.instance.ComboPickupEvent += OnComboPickupEvent;
	}
	
	void OnComboPickupEvent (int comboCount)
	{
		if (comboCount >= 10)
		{
			audioSource.pitch = 1;
			Utils.AudioUtils.PlayAudio(maxPickupAudioSource, maxPickupAudioClip, AudioChannelType.Character);
		}
		else
		{
			// Example: a combo of 3 gives pitch 1.3, and a combo of 9 gives 1.9, the top of this
			// range.
			audioSource.pitch = 0.1f * comboCount + 1;
			Utils.AudioUtils.PlayAudio(audioSource, pickupAudioClip, AudioChannelType.Character);

		}
	}

	void OnDestroy()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.ComboPickupEvent -= OnComboPickupEvent;
		}
	}

}
