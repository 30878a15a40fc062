using UnityEngine;
using Utils;

public class DeathCam : CameraBehaviour
{
	public MonsterController target; //The monster controller we are targeting.
	private Transform targetTransform; //The target monster's transform, cached for performance.
	public float distance = 2.5f;
	public float height = 2f;
	public float maxDistanceFromTarget = 10f;
	public float minDistanceFromTarget = 6f;
	public float positionDamping = 4f;
	public float rotationDamping = 4f;
	public float cameraAimHeight = 2f; //Camera will look up to the target's position + this height. Added so we don't just look at target's feet for top down view.
	private float slowDownTimer = 0;
	private bool bulletTime;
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
		// Seeds the aim point at enable time so the first frame has a valid target.
		targetPosition = targetTransform.position;
		// OnDeath sets bulletTime before enabling, so the slowdown begins with this enable.
		if (bulletTime) {
			StartSlowDown();
		}
	}

	private void OnDisable()
	{
		// Restores normal time scale whenever the camera is switched off, even mid-slowdown.
		EndSlowDown();
	}

	private void LateUpdate()
	{
		if (!target || MainGame.instance.gamePaused) {
			return;
		}
		float waterY = MainGame.instance.GetWaterY();
		// Below the water line, the last position above water is kept, with only y pinned to the
		// water.
		if (targetTransform.position.y >= waterY) {
			targetPosition = targetTransform.position; //Cache target position so camera won't need to change after monster dies.
		} else {
			targetPosition.y = waterY;
		}
		Vector3 cameraPosition = transform.position;
		// Unscaled delta: at timeScale 0.2, a 0.004 s frame counts as 0.02 s, so the camera and
		// the 2 s slowdown run in real time.
		float dTime = Time.deltaTime / Time.timeScale;
		float damping = positionDamping;
		if (slowDownTimer > 0) {
			cameraPosition = GetTargetCameraPosition(targetPosition, distance, targetPosition.y + height);
			slowDownTimer -= dTime;
			if (slowDownTimer <= 0) {
				EndSlowDown();
			}
		} else {
			//Adjust the target position so the camera aims slightly upwards.
			targetPosition.y += cameraAimHeight;
			float sqrMagnitudeToTarget = (targetPosition - transform.position).sqrMagnitude;
			// Squared distances avoid a square root. The camera moves only outside the min–max
			// band and then clamps to the nearer edge, e.g. 12 units away targets 10.
			if (sqrMagnitudeToTarget > maxDistanceFromTarget * maxDistanceFromTarget || sqrMagnitudeToTarget < minDistanceFromTarget * minDistanceFromTarget) {
				cameraPosition = GetTargetCameraPosition(targetPosition, Mathf.Clamp(Mathf.Sqrt(sqrMagnitudeToTarget), minDistanceFromTarget, maxDistanceFromTarget), transform.position.y);
			}
			// Outside the slowdown, following is half as fast.
			damping /= 2f;
		}
		//Update position
		Vector3 updatedCameraPosition = Vector3.Lerp(transform.position, cameraPosition, damping * dTime);
		transform.position = updatedCameraPosition;
		//Rotate camera to look at the target.
		Quaternion toRotation = QuaternionUtils.LookRotation(targetPosition - transform.position, Vector3.up, transform.rotation);
		Quaternion rotation = Quaternion.Slerp(transform.rotation, toRotation, rotationDamping * dTime);
		transform.rotation = rotation;
	}

	/// <summary>
	/// Keeps the camera's horizontal bearing from the target; directly above the target, the
	/// direction normalizes to zero and the camera lands on the target's xz.
	/// </summary>
	private Vector3 GetTargetCameraPosition(Vector3 targetPosition, float xzDistanceFromTarget, float targetCameraY)
	{
		//Calculate the target camera position by keeping the camera at the same direction but moving it further away/closer.
		var direction = transform.position - targetPosition;
		direction.y = 0;
		Vector3 cameraPosition = direction.normalized * xzDistanceFromTarget + targetPosition;
		cameraPosition.y = targetCameraY;
		return cameraPosition;
	}

	public void OnDeath(bool bulletTime)
	{
		this.bulletTime = bulletTime;
		//Important for iTween.
		iTween.Stop(gameObject);
		enabled = true;
	}

	private void StartSlowDown()
	{
		SetTimeScale(0.2f);
		slowDownTimer = 2f;
	}

	private void EndSlowDown()
	{
		SetTimeScale(1f);
		slowDownTimer = 0f;
	}

	private void SetTimeScale(float timeScale)
	{
		Time.timeScale = timeScale;
		// fixedDeltaTime is scaled with timeScale so physics steps stay as frequent in real time,
		// e.g. 0.02 becomes 0.004 at 0.2.
		Time.fixedDeltaTime = MainController.instance.defaultFixedDeltaTime * timeScale;
	}
}
