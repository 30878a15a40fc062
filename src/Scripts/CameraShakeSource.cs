using UnityEngine;

public class CameraShakeSource : MonoBehaviour
{
	public string id;
	public int numberOfShakes = 2;
	public Vector3 shakeAmount = Vector3.one;
	public Vector3 rotationAmount = Vector3.one;
	public float distance = 0.1f;
	public float speed = 50f;
	public float decay = 0.2f;

	public void Shake()
	{
		if (CameraShakeListener.instance != null)
		{
			CameraShakeListener.instance.Shake(transform, numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay);
		}
	}
}
