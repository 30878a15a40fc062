using UnityEngine;
using Utils;

public class UIFollow : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	public bool destroyWithTarget;
	public string anchorPointName;

	private Transform anchorPoint;

	private void LateUpdate()
	{
		if (target == null)
		{
			if (destroyWithTarget)
			{
				Destroy(gameObject);
			}
			return;
		}

		if (anchorPoint == null)
		{
			GameObject anchorObject = anchorPointName != null ? GameObjectUtils.FindChildWithName(target, anchorPointName) : null;
			anchorPoint = anchorObject != null ? anchorObject.transform : target;
		}

		transform.position = GameObjectUtils.GetPositionOnLayer(anchorPoint.position + offset, target.gameObject.layer, gameObject.layer);
		Vector3 localPosition = transform.localPosition;
		localPosition.z = 0f;
		transform.localPosition = localPosition;
	}
}
