// Stand-in for NGUI: NGUITools.
using UnityEngine;

public static class NGUITools
{
	public static AudioSource PlaySound(AudioClip clip)
	{
		if (clip == null)
		{
			return null;
		}
		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		if (listener == null)
		{
			return null;
		}
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null)
		{
			source = listener.gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip);
		return source;
	}

	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
		{
			if ((cam.cullingMask & mask) != 0)
			{
				return cam;
			}
		}
		return null;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (state)
		{
			Activate(go.transform);
		}
		else
		{
			go.SetActive(false);
		}
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
			{
				return;
			}
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Activate(t.GetChild(i));
		}
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		Transform t = go.transform;
		while (t != null)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
			t = t.parent;
		}
		return null;
	}
}
