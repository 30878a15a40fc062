// Stand-in for the Unity engine: Animation, AnimationState and WrapMode.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1
	}

	public sealed class AnimationState
	{
		public string name;
		public float length = 1f;
		public float speed = 1f;
		public float time;
		public bool enabled;
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[NonSerialized] List<AnimationState> states = new List<AnimationState>();
		[NonSerialized] List<string> queued = new List<string>();

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
				{
					if (s.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				AnimationState state = new AnimationState();
				state.name = name;
				states.Add(state);
				return state;
			}
		}

		public bool Play()
		{
			return Play(states.Count > 0 ? states[0].name : "");
		}

		public bool Play(string animation)
		{
			Stop();
			this[animation].enabled = true;
			return true;
		}

		public AnimationState PlayQueued(string animation)
		{
			if (isPlaying)
			{
				queued.Add(animation);
			}
			else
			{
				Play(animation);
			}
			return this[animation];
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in states)
			{
				if (s.name == name)
				{
					return s.enabled;
				}
			}
			return false;
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
			queued.Clear();
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			s.enabled = false;
			s.time = 0f;
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		void Update()
		{
			foreach (AnimationState s in states)
			{
				if (s.enabled)
				{
					s.time += Time.deltaTime * s.speed;
					if (s.time >= s.length)
					{
						s.enabled = false;
						s.time = 0f;
					}
				}
			}
			if (queued.Count > 0 && !isPlaying)
			{
				string next = queued[0];
				queued.RemoveAt(0);
				this[next].enabled = true;
			}
		}
	}
}
