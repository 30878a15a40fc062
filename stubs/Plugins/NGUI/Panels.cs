// Stand-in for NGUI: UIPanel, UIGrid, UIDraggablePanel, UIRoot, UICamera and UIButtonSound.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public float alpha = 1f;

	public Transform cachedTransform
	{
		get { return transform; }
	}
}

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				list.Add(child);
			}
		}
		if (sorted)
		{
			list.Sort(delegate(Transform a, Transform b) { return string.Compare(a.name, b.name); });
		}
		int x = 0;
		int y = 0;
		foreach (Transform child in list)
		{
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	UIPanel panel;
	Vector3 startPosition;
	Vector4 startClip;

	void Awake()
	{
		panel = GetComponent<UIPanel>();
		startPosition = transform.localPosition;
		if (panel != null)
		{
			startClip = panel.clipRange;
		}
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
		if (panel != null)
		{
			panel.clipRange = startClip;
		}
	}
}

public class UIRoot : MonoBehaviour
{
	internal static List<UIRoot> list = new List<UIRoot>();
	public int manualHeight = 720;

	public int activeHeight
	{
		get { return manualHeight; }
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}
}

public class UICamera : MonoBehaviour
{
	public static GameObject fallThrough;
}

public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;

	void OnClick()
	{
		if (enabled)
		{
			NGUITools.PlaySound(audioClip);
		}
	}
}
