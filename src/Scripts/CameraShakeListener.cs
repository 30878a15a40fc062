using System.Collections.Generic;
using UnityEngine;
using Utils;

public class CameraShakeListener : SingletonBehaviour
{
	private class ActiveShake
	{
		public int shakesLeft;
		public Vector3 shakeAmount;
		public Vector3 rotationAmount;
		public float distance;
		public float speed;
		public float decay;
		public float amplitude;
		public float phase;
		public Vector3 direction;
	}

	private List<ActiveShake> activeShakes = new List<ActiveShake>();
	private Transform cachedTransform;
	private Vector3 positionOffset;
	private Quaternion rotationOffset = Quaternion.identity;
	private Vector3 shakenPosition;
	private Quaternion shakenRotation;

	public static CameraShakeListener instance
	{
		get { return GetInstance<CameraShakeListener>(); }
	}

	private void Awake()
	{
		RegisterInstance();
		cachedTransform = transform;
	}

	private void OnDestroy()
	{
		RemoveInstance();
	}

	public void Shake(Transform source, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay)
	{
		ActiveShake shake = new ActiveShake();
		shake.shakesLeft = numberOfShakes;
		shake.shakeAmount = shakeAmount;
		shake.rotationAmount = rotationAmount;
		shake.distance = distance;
		shake.speed = speed;
		shake.decay = decay;
		shake.amplitude = 1f;
		shake.direction = GetRandomDirection();
		activeShakes.Add(shake);
	}

	private Vector3 GetRandomDirection()
	{
		return new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
	}

	private void LateUpdate()
	{
		if (cachedTransform.localPosition == shakenPosition)
		{
			cachedTransform.localPosition -= positionOffset;
		}
		if (cachedTransform.localRotation == shakenRotation)
		{
			cachedTransform.localRotation = cachedTransform.localRotation * Quaternion.Inverse(rotationOffset);
		}

		positionOffset = Vector3.zero;
		Vector3 eulerOffset = Vector3.zero;
		for (int i = activeShakes.Count - 1; i >= 0; i--)
		{
			ActiveShake shake = activeShakes[i];
			shake.phase += shake.speed * Time.deltaTime;
			while (shake.phase >= 2f * Mathf.PI && shake.shakesLeft > 0)
			{
				shake.phase -= 2f * Mathf.PI;
				shake.shakesLeft--;
				shake.amplitude *= 1f - shake.decay;
				shake.direction = GetRandomDirection();
			}
			if (shake.shakesLeft <= 0)
			{
				activeShakes.RemoveAt(i);
				continue;
			}

			float wave = Mathf.Sin(shake.phase) * shake.amplitude;
			positionOffset += Vector3.Scale(shake.shakeAmount, shake.direction) * (shake.distance * wave);
			eulerOffset += Vector3.Scale(shake.rotationAmount, shake.direction) * wave;
		}

		rotationOffset = Quaternion.Euler(eulerOffset);
		cachedTransform.localPosition += positionOffset;
		cachedTransform.localRotation = cachedTransform.localRotation * rotationOffset;
		shakenPosition = cachedTransform.localPosition;
		shakenRotation = cachedTransform.localRotation;
	}
}
