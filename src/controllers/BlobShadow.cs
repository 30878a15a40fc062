using UnityEngine;

public class BlobShadow : MonoBehaviour
{
	public Transform targetTransform;
	public float maxHeight = 10f;
	public float heightOffset = 0.05f;

	private Transform cachedTransform;
	private Vector3 defaultScale;

	private void Awake()
	{
		cachedTransform = transform;
		defaultScale = cachedTransform.localScale;
	}

	private void LateUpdate()
	{
		if (targetTransform == null)
		{
			return;
		}

		Vector3 position = targetTransform.position;
		float groundY;
		RaycastHit hit;
		if (Physics.Raycast(position + Vector3.up, Vector3.down, out hit, maxHeight + 1f, MainGame.instance.trackSurfaceLayerMask))
		{
			groundY = hit.point.y;
		}
		else
		{
			groundY = MainGame.instance.GetCurrentTrackCameraHeightAtPosition(position);
		}

		float height = Mathf.Clamp(position.y - groundY, 0f, maxHeight);
		position.y = groundY + heightOffset;
		cachedTransform.position = position;
		cachedTransform.localScale = defaultScale * (1f - height / maxHeight);
	}
}
