using UnityEngine;

public class Follow : MonoBehaviour
{
	public Transform targetTransform;

	private void LateUpdate()
	{
		if (targetTransform != null)
		{
			transform.position = targetTransform.position;
			transform.rotation = targetTransform.rotation;
		}
	}
}
