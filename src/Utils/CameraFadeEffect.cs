using UnityEngine;

namespace Utils
{
	public class CameraFadeEffect : MonoBehaviour
	{
		private static CameraFadeEffect instance;

		public Color color;
		public float alpha;
		private bool fadeOut;
		private float duration;
		private float startTime;

		public static CameraFadeEffect GetInstance()
		{
			if (instance == null)
			{
				GameObject go = new GameObject("CameraFade");
				Object.DontDestroyOnLoad(go);
				instance = go.AddComponent<CameraFadeEffect>();
			}
			return instance;
		}

		public void StartFade(float duration, Color color, bool fadeOut)
		{
			this.duration = duration;
			this.color = color;
			this.fadeOut = fadeOut;
			startTime = Time.realtimeSinceStartup;
			alpha = fadeOut ? 0f : 1f;
			enabled = true;
		}

		private void Update()
		{
			float t = duration > 0f ? Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / duration) : 1f;
			alpha = fadeOut ? t : 1f - t;
			if (t >= 1f && !fadeOut)
			{
				enabled = false;
			}
		}
	}
}
