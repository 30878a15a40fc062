/*
 * Rocket-mode camera that, in each LateUpdate, places itself 8 units behind the target
 * horizontally and 2 units above it. It swings 15 degrees to one side depending on the target's
 * lean angle, with its yaw damped toward that side.
 */
using UnityEngine;

public class RocketCamera : CameraBehaviour
{
	public MonsterController target; //The monster controller we are targeting.
	private Transform targetTransform; //The target monster's transform, cached for performance.
	private Transform thisTransform;
	private float distance = 8f;
	public float height = 2f;
	public float lookDown = -1f;
	public float lookDownDamping = 2f;
	public float rotationDamping = 3f;
	private float rotationEulerAngleYOffset = 15;

	public override void Awake()
	{
		//Initialize stuff.
		base.Awake();
		thisTransform = transform;
		targetTransform = target.transform;
	}

	private void LateUpdate()
	{
		if (!target) {
			return;
		}
		PositionCamera(Time.deltaTime);
	}

	private void PositionCamera(float deltaTime)
	{
		// A lean above 180 puts the camera on one side and a lean from just above 0 up to 180 puts
		// it on the other; a lean of exactly 0 keeps the previous offset.
		if (target.GetLeanAngle() > 180f) {
			rotationEulerAngleYOffset = 15;
		} else if (target.GetLeanAngle() > 0f) {
			rotationEulerAngleYOffset = -15;
		}
		float wantedRotationAngle = targetTransform.eulerAngles.y + rotationEulerAngleYOffset;
		float currentRotationAngle = thisTransform.eulerAngles.y;
		// Each frame yaw moves rotationDamping * deltaTime of the way, so at 3 and 60 fps it
		// covers about 5% of the remaining angle.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * deltaTime);
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		// The offset points backward along the damped yaw; for example, yaw 0 gives (0, 0, -8),
		// and the next line lifts it to (0, 2, -8) from the target.
		var position = -(currentRotation * Vector3.forward * distance);
		position.y = height;
		thisTransform.position = targetTransform.position + position;
		Vector3 faceVector = targetTransform.position - thisTransform.position;
		faceVector.y = lookDown;
		// Pitch eases toward facing the target with y forced to lookDown, moving deltaTime of the
		// way each frame; the yaw of that blend is then replaced by the damped angle, so only
		// pitch and roll come from it.
		currentRotation = Quaternion.Lerp(thisTransform.rotation, Utils.QuaternionUtils.LookRotation(faceVector, Vector3.up, thisTransform.rotation), deltaTime);
		var euler = currentRotation.eulerAngles;
		euler.y = currentRotationAngle;
		currentRotation.eulerAngles = euler;
		thisTransform.rotation = currentRotation;
	}
}
