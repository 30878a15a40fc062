using UnityEngine;

public class RocketPowerup : ActivePowerup
{
	public float speed = 40f;
	public float height = 6f;

	protected override float GetDuration()
	{
		return (powerupDescription as Powerups.RocketPowerupDescription).GetDistance() / speed;
	}

	protected override void StartPowerup()
	{
		playerController.enabled = false;
		playerController.SetLayer(MainGame.instance.noCollisionLayer);
		playerController.rocket.SetActive(true);
		MainGame.instance.SetCameraBehaviour<RocketCamera>();
	}

	protected override void UpdatePowerup()
	{
		MainGame mainGame = MainGame.instance;
		Transform playerTransform = playerController.cachedTransform;
		Vector3 position = playerTransform.position;
		Vector3 forward = mainGame.currentTrackSection.GetForwardVectorAtPoint(position, speed * Time.deltaTime);
		forward.y = 0f;
		forward = forward.normalized;
		position += forward * speed * Time.deltaTime;
		position.y = Mathf.Lerp(position.y, mainGame.GetCurrentTrackCameraHeightAtPosition(position) + height, 2f * Time.deltaTime);
		playerTransform.position = position;
		playerTransform.forward = forward;
	}

	protected override void FinishPowerup()
	{
		playerController.rocket.SetActive(false);
		playerController.SetLayer(MainGame.instance.playerLayer);
		playerController.enabled = true;
		if (MainGame.instance.cameraBehaviour is RocketCamera)
		{
			MainGame.instance.SetCameraBehaviour<MonsterChaseCamera>();
		}
	}
}
