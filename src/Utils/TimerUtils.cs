/*
 * Starts a timer by adding a Timer component with the given duration and callback to a GameObject.
 * StopTimer destroys every Timer component on that object, so it cancels all of that object's
 * timers at once.
 */
using UnityEngine;
using System;

namespace Utils
{
	public class TimerUtils
	{
		public static Timer StartTimer(GameObject srcGameObject, float duration, Action callback)
		{
			Timer timer = srcGameObject.AddComponent<Timer>();
			timer.duration = duration;
			timer.callback = callback;
			return timer;
		}

		public static void StopTimer(GameObject srcGameObject)
		{
			Timer[] timers = srcGameObject.GetComponents<Timer>();
			if (timers != null)
			{
				foreach (Timer timer in timers)
				{
					GameObject.Destroy(timer);
				}
			}
		}
	}
}
