// Stand-in for the native side of the SDK plug-ins: delivers their callbacks on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SdkRunner : MonoBehaviour
{
	static SdkRunner runner;
	List<Action> queue = new List<Action>();

	public static void Later(Action action)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("SdkRunner");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<SdkRunner>();
		}
		runner.queue.Add(action);
	}

	void Update()
	{
		List<Action> due = new List<Action>(queue);
		queue.Clear();
		foreach (Action action in due)
		{
			action();
		}
	}
}
