/*
 * Opening camera: while enabled it disables the target's input and keeps facing the target. After
 * 2 seconds it enables the next camera, falling back to the MonsterChaseCamera on this object;
 * through the base OnEnable that camera disables this one, and OnDisable restores input.
 */
using UnityEngine;

public class StartCinematicCam : CameraBehaviour
{
	public MonsterController target; //The monster controller we are targeting.
	private Transform targetTransform; //The target monster's transform, cached for performance.
	public MonoBehaviour nextCam;
	public float startTime;
	private Transform thisTransform;

	public override void Awake()
	{
		base.Awake();
		thisTransform = transform;
		targetTransform = target.transform;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		target.inputDisabled = true;
		// This timestamp starts the 2-second hold checked in LateUpdate.
		startTime = Time.time;
	}

	private void OnDisable()
	{
		target.inputDisabled = false;
	}

	private void LateUpdate()
	{
		var faceVector = targetTransform.position - thisTransform.position;
		thisTransform.forward = faceVector;
		if (Time.time - startTime >= 2f) {
			if (nextCam == null) {
				nextCam = GetComponent<MonsterChaseCamera>();
			}
			nextCam.enabled = true;
			// Cleared after the handover, so the next activation looks up the fallback again.
			nextCam = null;
		}
	}
}
