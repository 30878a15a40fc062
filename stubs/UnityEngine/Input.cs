// Stand-in for the Unity engine: Input, Touch, TouchPhase and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		static Dictionary<KeyCode, int> keysDown = new Dictionary<KeyCode, int>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static float GetAxisRaw(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			int frame;
			return keysDown.TryGetValue(key, out frame) && frame == Time.frameCount;
		}

		public static void SetKeyDown(KeyCode key)
		{
			keysDown[key] = Time.frameCount + 1;
		}

		internal static void Reset()
		{
			touches.Clear();
			axes.Clear();
			keysDown.Clear();
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}
}
