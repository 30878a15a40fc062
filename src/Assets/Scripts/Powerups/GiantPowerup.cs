using UnityEngine;

public class GiantPowerup : ActivePowerup
{
	public float giantScale = 2f;
	private Vector3 defaultScale;

	protected override void StartPowerup()
	{
		playerController.invincible = true;
		defaultScale = playerController.penguinContainer.localScale;
		playerController.penguinContainer.localScale = defaultScale * giantScale;
	}

	protected override void FinishPowerup()
	{
		playerController.invincible = false;
		playerController.penguinContainer.localScale = defaultScale;
	}

	private void OnImpactDestroy()
	{
		int coins = Mathf.FloorToInt(MainGame.instance.GetUpgradedValue<HitObstacleStatUpgradeDescription>(0));
		if (coins > 0)
		{
			MainGame.instance.RewardCoinsWithFlycons(coins);
		}
	}
}
