using UnityEngine;

public class Console : MonoBehaviour
{
	public static Console instance;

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
	}

	public void LogWarning(string message)
	{
	}

	public void LogError(string message)
	{
	}
}
