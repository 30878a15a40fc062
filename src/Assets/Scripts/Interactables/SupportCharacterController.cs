/*
 * Makes an object trail a MonsterController. Each frame it eases its own velocity toward the
 * target's velocity, moves by that velocity, then eases toward a point offset in the target's
 * local space and copies the target's rotation. Nothing moves while the game is paused or once the
 * target is dead.
 */
using UnityEngine;
using Utils;

public class SupportCharacterController : MonoBehaviour
{
	public Vector3 targetOffset = new Vector3(1.0f, 1.0f, -1.0f);
	public float velocityLerpSpeed = 3.0f;
	public float positionLerpSpeed = 1.0f;

	public MonsterController	followingTarget;

	public Transform cachedTransform;

	private Vector3 	currentVelocity;

	public void Awake()
	{
		cachedTransform    = transform;
	}
	
	public void Start()
	{}

	void LateUpdate()
	{
		if( MainGame.instance.gamePaused)
			return;

		if (followingTarget.IsDead() == false)
		{
			currentVelocity = Vector3.Lerp(currentVelocity, followingTarget.controller.velocity, Time.deltaTime * velocityLerpSpeed);

			cachedTransform.position += currentVelocity * Time.deltaTime;

			// targetOffset is taken in the target's local space, so the trailing point turns with
			// the target.
			cachedTransform.position = Vector3.Lerp(cachedTransform.position, followingTarget.cachedTransform.TransformPoint(targetOffset), Time.deltaTime * positionLerpSpeed);

			cachedTransform.rotation = followingTarget.cachedTransform.rotation;
		}
	}
}
