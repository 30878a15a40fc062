using System.Collections.Generic;
using UnityEngine;

public class Console : MonoBehaviour
{
	public static Console instance;

	public int maxLines = 100;
	public List<string> lines = new List<string>();

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public void Log(string message)
	{
		AddLine(message);
	}

	public void LogWarning(string message)
	{
		AddLine("Warning: " + message);
	}

	public void LogError(string message)
	{
		AddLine("Error: " + message);
	}

	private void AddLine(string line)
	{
		lines.Add(line);
		if (lines.Count > maxLines)
		{
			lines.RemoveAt(0);
		}
	}
}
