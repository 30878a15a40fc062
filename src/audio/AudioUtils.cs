/*
 * Tags each AudioSource it plays with an AudioSourceChannel and applies per-channel volume and
 * mute stored in channelSettings. GetVolume and GetMute create default settings for a channel
 * (volume 1, unmuted) on first use. SetVolume and SetMute update the stored values and push the
 * change to every tagged source. GameObject overloads add a default AudioSource when the object
 * has none, and the clip-only PlayOneShot lazily puts a shared source on the scene's
 * AudioListener.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace Utils
{
	public class AudioUtils
	{
		/// <summary>
		/// Cache behind the audioListener property. It is refilled by a scene search whenever it
		/// compares equal to null, which includes after the listener is destroyed.
		/// </summary>
		public static AudioListener _audioListener;
		/// <summary>
		/// Shared source created on the listener's GameObject by the first clip-only PlayOneShot
		/// that finds an enabled listener.
		/// </summary>
		private static AudioSource oneShotAudioSource;

		public static Dictionary<AudioChannelType, ChannelSettings> channelSettings = new Dictionary<AudioChannelType, ChannelSettings>();
		

        
        /// <summary>
        /// Matches on the exact source, since one GameObject may carry several sources, each with
        /// its own tag; returns null if none matches.
        /// </summary>
        private static AudioSourceChannel GetAudioSourceChannel(AudioSource audioSource)
        {
        	AudioSourceChannel [] channels = audioSource.GetComponents<AudioSourceChannel>();
        	foreach (AudioSourceChannel channel in channels)
        	{
        		if (channel.audioSource == audioSource)
        		{
        			return channel;
        		}
        	}
        	return null;
        }
        
        /// <summary>
        /// Reuses or adds the tag for this source and retargets it to channelType, so replaying a
        /// source on another channel moves it instead of adding a second tag.
        /// </summary>
        private static AudioSourceChannel SetAudioSourceChannel(AudioSource audioSource, AudioChannelType  channelType)
        {
        	AudioSourceChannel channel = GetAudioSourceChannel(audioSource);
        	if (channel == null)
        	{
        		channel = audioSource.gameObject.AddComponent<AudioSourceChannel>();
        	}
        	channel.audioSource = audioSource;
        	channel.channelType = channelType;
        	
        	if (!channelSettings.ContainsKey(channelType))
            {
                RegisterChannelSettings(channelType);
            }
        	
        	return channel;
        }

        private static ChannelSettings RegisterChannelSettings(AudioChannelType channelType)
        {
            ChannelSettings settings = new ChannelSettings();
            // Add throws if the channel already has settings, so this is called only after a
            // failed lookup.
            channelSettings.Add(channelType, settings);
            return settings;
        }

        public static void PlayAudio(AudioSource audioSource, AudioClip audioClip, AudioChannelType channelType) 
        { 
            SetAudioSourceChannel(audioSource, channelType);
            
            audioSource.clip = audioClip;
            audioSource.volume = GetVolume(channelType);
            
            // When muted, the clip and volume are set but playback does not start; a later unmute
            // restarts it only if the source loops.
            if (!GetMute(channelType))
            {
            	audioSource.Play();
            }
        }

        /// <summary>
        /// Adds no channel tag; the channel volume is passed as the one-shot's volume scale when it
        /// starts.
        /// </summary>
        public static void PlayOneShot(AudioSource audioSource, AudioClip audioClip, AudioChannelType channelType)
        { 
         	if (!GetMute(channelType))
            {
            	audioSource.PlayOneShot(audioClip, GetVolume(channelType));
            }
        }
        
        public static void PlayAudio(GameObject gameObject, AudioClip audioClip, AudioChannelType channelType)
        {
        	AudioSource audioSource = gameObject.audio;
        	
        	if (audioSource == null)
        	{
				audioSource = AddDefaultAudioSource(gameObject);
			}
			
			PlayAudio(audioSource, audioClip, channelType);
        }

        public static void PlayOneShot(GameObject gameObject, AudioClip audioClip, AudioChannelType channelType)
        {
            AudioSource audioSource = gameObject.audio;
        	
        	if (audioSource == null)
        	{
				audioSource = AddDefaultAudioSource(gameObject);
			}
			
			PlayOneShot(audioSource, audioClip, channelType);
        }

        public static void PlayOneShot(AudioClip audioClip, AudioChannelType channelType)
        {
            // If no enabled listener exists yet, the clip is dropped and the source creation is
            // retried on the next call.
            if (oneShotAudioSource == null && audioListener != null && audioListener.enabled)
        	{
				oneShotAudioSource = AddDefaultAudioSource(audioListener.gameObject);
			}

            if (oneShotAudioSource != null)
            {
                PlayOneShot(oneShotAudioSource, audioClip, channelType);
            }
        }
        
        public static AudioListener audioListener
        {
        	get
        	{
        		if (_audioListener == null)
        		{
        			_audioListener = GameObject.FindObjectOfType(typeof(AudioListener)) as AudioListener;
        		}
        		return _audioListener;
        	}
        }

        public static AudioSource CreateAudioSource(GameObject gameObject)
        {
            if (gameObject == null)
            {
				return null;
			}
			
			return AddDefaultAudioSource(gameObject);
        }
        
        /// <summary>
        /// Default 3D settings: full volume within 10 units and linear falloff out to 80.
        /// playOnAwake is off, so the source waits for an explicit Play.
        /// </summary>
        protected static AudioSource AddDefaultAudioSource(GameObject gameObject)
        {
        	AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        	audioSource.minDistance = 10;
        	audioSource.maxDistance = 80;
        	audioSource.rolloffMode = AudioRolloffMode.Linear;

			audioSource.playOnAwake = false;
			
        	return audioSource;
        }
        
		public static void SetVolume(float volume, AudioChannelType channelType)
		{
            Debug.Log("set vol " + channelType + " = " + volume);
			// Clamped to 0..1, so 1.4 becomes 1 and -0.2 becomes 0; an unchanged value skips the
			// broadcast.
			volume = Mathf.Max(Mathf.Min(volume, 1.0f), 0.0f);
			if (volume != GetVolume(channelType))
			{
				// GetVolume above registers a missing channel, so this indexer finds an entry;
				// GetMute does the same for SetMute.
				channelSettings[channelType].volume = volume;
				AudioSourceChannel.SetVolumeToChannel(channelType, volume);
			}
		}
		
		public static void SetMute(bool mute, AudioChannelType channelType)
		{
			if (mute != GetMute(channelType))
			{
				channelSettings[channelType].isMuted = mute;
				AudioSourceChannel.SetMuteToChannel(channelType, mute);
			}
		}
		
		public static bool GetMute(AudioChannelType channelType)
		{
			bool mute;
            ChannelSettings settings;
            if (channelSettings.TryGetValue(channelType, out settings))
            {
                mute = settings.isMuted;
            }
            else
            {
                mute = false;
                RegisterChannelSettings(channelType).isMuted = mute;
            }
            return mute;
		}
		
		public static float GetVolume(AudioChannelType channelType)
		{
			float volume;
            ChannelSettings settings;
            if (channelSettings.TryGetValue(channelType, out settings))
            {
                volume = settings.volume;
            }
            else
            {
                volume = 1f;
                RegisterChannelSettings(channelType).volume = volume;
            }
            return volume;
		}
		
        /// <summary>
        /// Also ends when the source is destroyed, since a destroyed component compares equal to
        /// null.
        /// </summary>
        public static IEnumerator WaitForAudioSourceToStop(AudioSource audioSource)
        {
            while (audioSource != null && audioSource.isPlaying)
            {
                yield return null;
            }
        }
		
		/// <summary>
		/// Sets every tagged source not playing exludeClip to its channel's stored volume times
		/// volume, leaving the stored settings untouched. For example, channel volume 0.8 with 0.25
		/// gives 0.2, and 1.0 restores 0.8.
		/// </summary>
		public static void SetOtherVolumes(AudioClip exludeClip, float volume)
		{
			foreach (AudioSourceChannel channel in AudioSourceChannel.allChannels)
			{
				if (channel.audioSource.clip == exludeClip)
				{
					continue;
				}

				channel.SetVolume(channelSettings[channel.channelType].volume * volume);
			}
		}
	}
}
