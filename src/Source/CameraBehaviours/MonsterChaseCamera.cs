using UnityEngine;

public class MonsterChaseCamera : CameraBehaviour
{
	public MonsterController target; //The monster controller we are targeting.
	private Transform targetTransform; //The target monster's transform, cached for performance.
	public float distance = 6f;
	public float distanceSliding = 8f;
	public float height = 5f;
	public float lookDown = -2f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	private float currentDistance = 0f;
	private float currentLookDown = 0f;
	private Transform thisTransform;
	private float currentLeanAmount;

	public override void Awake()
	{
		//Initialize stuff.
		base.Awake();
		targetTransform = target.transform;
		thisTransform = transform;
	}

	private void LateUpdate()
	{
		if (!target) {
			return;
		}
		PositionCamera(Time.deltaTime);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		//Cache the distance to avoid camera jumping around. This code won't work if camera has been transformed accordingly since last call of OnEnable.
		currentDistance = (targetTransform.position - thisTransform.position).magnitude;
		// Starts the look-down offset from the actual vertical gap so it eases toward lookDown
		// without a jump.
		currentLookDown = (targetTransform.position - thisTransform.position).y;
	}

	private void PositionCamera(float deltaTime)
	{
		Vector3 cameraForwardXZ = thisTransform.forward;
		cameraForwardXZ.y = 0;
		Quaternion toRotation = target.GetCameraRotation();
		// Blends from the camera's current horizontal heading toward the target's camera rotation
		// at rotationDamping per second.
		toRotation = Quaternion.Slerp(Utils.QuaternionUtils.LookRotation(cameraForwardXZ, Vector3.up, toRotation), toRotation, rotationDamping * deltaTime);
		float wantedHeight = target.GetCameraHeight() + height;
		//Hacky. Remember to set monster's target height so it can be a positive number.
		var currentHeight = Lerp(thisTransform.position.y, wantedHeight, heightDamping * deltaTime);
		// Eases toward the normal or sliding distance at a rate of 2 per second, e.g. from 6
		// toward 8 when sliding starts.
		currentDistance = Lerp(currentDistance, GetTargetCameraDistance(), 2 * deltaTime);
		Vector3 position = targetTransform.position;
		position -= toRotation * Vector3.forward * currentDistance;
		position.y = currentHeight;
		thisTransform.position = position;
		/*Look down*/
		Vector3 faceVector = targetTransform.position - position;
		currentLookDown = Lerp(currentLookDown, lookDown, 2 * deltaTime);
		faceVector.y = currentLookDown;
		thisTransform.forward = faceVector;
		/*Roll rotation*/
		currentLeanAmount = Mathf.LerpAngle(currentLeanAmount, 5 * target.GetEularAngleDeltaPerPathLengthUnit().y, 1.5f * deltaTime);
		var local = thisTransform.localEulerAngles;
		local.z = currentLeanAmount;
		thisTransform.localEulerAngles = local;
	}

	private float GetTargetCameraDistance()
	{
		if (target.IsSliding()) {
			return distanceSliding;
		}
		return distance;
	}

	public void ResetCameraInstantly()
	{
		// A deltaTime of 1 pushes every blend factor to 1 or more with the default dampings, so
		// all values snap to their targets.
		PositionCamera(1);
	}

	private float Lerp(float fromValue, float toValue, float t)
	{
		// Snaps when within 0.01 or when t reaches 1, so the value settles exactly instead of
		// creeping forever.
		if (t >= 1f || Mathf.Abs(fromValue - toValue) <= 0.01f) {
			return toValue;
		}
		return Mathf.Lerp(fromValue, toValue, t);
	}
}
