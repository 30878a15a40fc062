/*
 * Tags an AudioSource with a channel type and keeps every live tag in the static allChannels set,
 * adding it in Awake and removing it in OnDestroy. The static helpers walk that set to apply a
 * channel's volume or mute to all of its sources at once. The instance methods forward to the
 * source and do nothing while it is null, and Update removes the component once its source is
 * gone.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioSourceChannel : MonoBehaviour
{
	public AudioChannelType channelType;
	public AudioSource audioSource;
	
	/// <summary>
	/// Shared by all instances; AudioUtils.SetOtherVolumes also iterates it directly.
	/// </summary>
	public static HashSet<AudioSourceChannel> allChannels = new HashSet<AudioSourceChannel>();
	
	private void Awake()
	{
		allChannels.Add(this);
	}
	
	private void OnDestroy()
	{	
		allChannels.Remove(this);
	}		
	
	
	private void Update()
	{
		if (audioSource == null)
		{
			Destroy(this);
		}
	}
	
    public void SetVolume(float volume)
    {
        if (this.audioSource != null)
        {
        	this.audioSource.volume = volume;
        }
    }
    
    public void SetMute(bool mute)
    {
        if (this.audioSource != null)
        {
        	this.audioSource.mute = mute;
        }
    }
    
    public void Pause()
    {
        if (this.audioSource != null)
        {
        	this.audioSource.Pause();
        }
    }
    
    public void Play()
    {
        if (this.audioSource != null)
        {
        	this.audioSource.Play();
        }
    }

    public void Stop()
    {
		if (this.audioSource != null)
        {
        	this.audioSource.Stop();
        }
    }
    
    public static void SetVolumeToChannel(AudioChannelType channelType, float volume)
    {
		foreach (AudioSourceChannel channel in allChannels)
		{
			if (channel.channelType == channelType)
			{
				channel.SetVolume(volume);	
			}
		}
    }
    
    
    public static void SetMuteToChannel(AudioChannelType channelType, bool mute)
    {
		foreach (AudioSourceChannel channel in allChannels)
		{
			if (channel.channelType == channelType)
			{
                channel.SetMute(mute);

                // Muting also stops playback. Unmuting restarts only looping sources, so a one-off
                // clip that was stopped stays silent.
                if (mute)
                {
                    channel.Stop();
                }
                else if (channel.audioSource.loop)
                {
                    channel.Play();
                }
			}
		}
    }
}
