/*
 * Plays background music for the most recently entered zone that is still occupied, or an override
 * clip that takes priority over zones. After each zone event, a coroutine waits one second if zone
 * music is already playing, then rechecks that the front zone is still current. It then
 * crossfades: the old music fades to 0 over one second, and the new clip starts at 0 and fades up
 * to the Music channel volume. The manager registers as a singleton through SingletonBehaviour.
 */
using UnityEngine;
using Utils;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BgMusicZoneManager : SingletonBehaviour
{
	public static BgMusicZoneManager instance
	{
		get
		{
			return GetInstance<BgMusicZoneManager>();
		}
	}

    private AudioSource bgAudioSource;
	
	/// <summary>
	/// The front entry is the newest zone. A zone entered twice appears twice, and Remove drops
	/// only its first occurrence.
	/// </summary>
	private System.Collections.Generic.List<BgMusicZone> activeZones = new System.Collections.Generic.List<BgMusicZone>();
	
	private BgMusicZone musicPlayingZone;

	private float newZoneStartTime;

	private AudioClip overrideMusic;
	
	private void Awake()
	{
		RegisterInstance();

        bgAudioSource = AudioUtils.CreateAudioSource(gameObject);
        bgAudioSource.loop = true;

	}
	
	public void OnZoneEnter(BgMusicZone zone)
	{
		activeZones.Insert(0, zone);
		PlayFirstActiveZone();
	}
	
	public void OnZoneExit(BgMusicZone zone)
	{
		activeZones.Remove(zone);
		PlayFirstActiveZone();
	}
	
	private void PlayFirstActiveZone()
	{
		if (overrideMusic == null && activeZones.Count > 0)
        {
            StopAllCoroutines();

			if (musicPlayingZone != activeZones[0])
			{
                StartCoroutine(WaitToSetNewActiveZone(activeZones[0]));
			}
		}
	}
	
	private System.Collections.IEnumerator WaitToSetNewActiveZone(BgMusicZone zone)
	{
		if (musicPlayingZone != null)
		{
			// Another enter or exit during this wait restarts the coroutine via StopAllCoroutines,
			// and the check below drops a switch that has gone stale.
			yield return new WaitForSeconds(1.0f);
		}

		if (overrideMusic == null && activeZones.Count > 0 && activeZones[0] == zone && zone != musicPlayingZone)
		{
			musicPlayingZone = zone;
			FadeInMusic();
		}
	}

	private void FadeInMusic()
	{
        if (bgAudioSource.isPlaying)
        {
		    HOTween.To(bgAudioSource,
				       1.0f,
				       new TweenParms()
						    .Prop("volume",0f)
						    .Ease(EaseType.Linear)
						    .OnComplete(OnCompleteFadeOut));
        }
        else
        {
            OnCompleteFadeOut();
        }
	}

	private void OnCompleteFadeOut()
	{
        AudioClip audioClip = overrideMusic;

        // With neither an override nor a zone, for example after PlayOverridenMusic(null), the
        // music just stops.
        if (audioClip == null && musicPlayingZone == null)
        {
            bgAudioSource.Stop();
            return;
        }

        if (audioClip == null)
        {
            audioClip = musicPlayingZone.GetMusicAudioClip();
        }

		bgAudioSource.Stop();
		AudioUtils.PlayAudio(bgAudioSource, audioClip, AudioChannelType.Music);
		
		// PlayAudio has set the channel volume; resetting it to 0 lets the tween below fade in
		// from silence.
		bgAudioSource.volume = 0.0f;
		
		HOTween.To(bgAudioSource,
				   1.0f,
				   new TweenParms()
						.Prop("volume",AudioUtils.GetVolume(AudioChannelType.Music))
						.Ease(EaseType.Linear));
	}

	public void PlayOverridenMusic(AudioClip audioClip)
	{
		if (overrideMusic != null)
		{
			UnloadOverrideMusic();
		}
		
		overrideMusic = audioClip;
		// Clearing the zone makes the front zone count as new when StopOverridenMusic calls
		// PlayFirstActiveZone, and with no zone playing, the switch skips the one-second wait.
		musicPlayingZone = null;
		FadeInMusic();
		
	}

	private void UnloadOverrideMusic()
	{
		// Override clips are released with Resources.UnloadAsset whenever they are replaced,
		// stopped, or the manager is destroyed.
		Resources.UnloadAsset(overrideMusic);
		overrideMusic = null;
	}
	
	public void StopOverridenMusic()
	{
		if (overrideMusic != null)
		{
			UnloadOverrideMusic();
			PlayFirstActiveZone();
		}
	}
	
	public void OnDestroy()
	{
		RemoveInstance();
		
		if (bgAudioSource != null)
		{
			bgAudioSource.Stop();
			Destroy(bgAudioSource);				
		}
		
		if (overrideMusic != null)
		{
			UnloadOverrideMusic();
		}
	}
}
