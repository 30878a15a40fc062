public class DoubleJumpPowerup : ActivePowerup
{
	protected override void UpdatePowerup()
	{
		if (playerController.jumpCount < 2)
		{
			playerController.jumpCount = 2;
		}
	}

	protected override void FinishPowerup()
	{
		playerController.Restart();
	}
}
