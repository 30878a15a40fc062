// Stand-in for the Unity engine: AudioSource, AudioClip, AudioListener and AudioRolloffMode.
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Linear
	}

	public sealed class AudioClip : Object
	{
		public float length = 1f;
	}

	public sealed class AudioListener : Behaviour
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public AudioRolloffMode rolloffMode;
		[NonSerialized] bool playing;
		[NonSerialized] bool paused;
		[NonSerialized] float elapsed;
		[NonSerialized] float last;

		public bool isPlaying
		{
			get { return playing && !paused; }
		}

		public void Play()
		{
			if (!paused)
			{
				elapsed = 0f;
			}
			last = Time.realtimeSinceStartup;
			paused = false;
			playing = clip != null;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void Pause()
		{
			paused = playing;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			elapsed = 0f;
		}

		void Update()
		{
			if (!playing || paused)
			{
				return;
			}
			elapsed += (Time.realtimeSinceStartup - last) * pitch;
			last = Time.realtimeSinceStartup;
			if (clip == null || elapsed >= clip.length)
			{
				if (loop && clip != null)
				{
					elapsed = 0f;
				}
				else
				{
					Stop();
				}
			}
		}
	}
}
