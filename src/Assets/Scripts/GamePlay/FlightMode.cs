using UnityEngine;

public class FlightMode : MonoBehaviour
{
	public float defaultDuration = 10f;
	public float obstacleTimePenalty = 2f;

	private MainGame mainGame;
	private float duration;

	private void Awake()
	{
		mainGame = GetComponent<MainGame>();
		duration = mainGame.GetUpgradedValue<FlightStatUpgradeDescription>(defaultDuration);
		SetFlying(true);
	}

	private void Update()
	{
		if (mainGame.gamePaused || mainGame.playerController.IsDead())
		{
			return;
		}

		if (!mainGame.IsInFlightMode())
		{
			SetFlying(false);
			mainGame.flightMeter = 0f;
			Destroy(this);
			return;
		}

		mainGame.flightMeter -= Time.deltaTime / duration;
		if (mainGame.flightMeter <= 0f)
		{
			SetFlying(false);
			enabled = false;
			mainGame.ExitFlightMode();
		}
	}

	public float GetTimeLeft()
	{
		return mainGame.flightMeter * duration;
	}

	public void OnHitObstable()
	{
		mainGame.flightMeter -= obstacleTimePenalty / duration;
	}

	private void SetFlying(bool flying)
	{
		mainGame.defaultSkyBox.SetActive(!flying);
		mainGame.flightSkyBox.SetActive(flying);
		mainGame.playerController.plane.SetActive(flying);
		if (flying)
		{
			mainGame.playerController.planeAnimation.Play();
		}
	}
}
