using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
	public float delay = 5f;

	private float timeLeft;

	private void OnEnable()
	{
		timeLeft = delay;
	}

	private void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			enabled = false;
			Destroy(gameObject);
		}
	}
}
