using UnityEngine;
using Utils;

public class DrowningCam : CameraBehaviour
{
	public MonsterController target; //The monster controller we are targeting.
	private Transform targetTransform; //The target monster's transform, cached for performance.
	public float rotationDamping = 4f;
	private Vector3 targetPosition;

	public override void Awake()
	{
		//Initialize stuff.
		base.Awake();
		targetTransform = target.transform;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// The aim point is frozen at enable time; later target movement is ignored.
		targetPosition = targetTransform.position;
	}

	private void LateUpdate()
	{
		if (!target) {
			return;
		}
		//Rotate camera to look at the target.
		Quaternion toRotation = QuaternionUtils.LookRotation(targetPosition - transform.position, Vector3.up, transform.rotation);
		// Uses scaled delta time, so this rotation slows along with Time.timeScale.
		Quaternion rotation = Quaternion.Slerp(transform.rotation, toRotation, rotationDamping * Time.deltaTime);
		transform.rotation = rotation;
	}

	public void OnDrowning()
	{
		enabled = true;
	}
}
