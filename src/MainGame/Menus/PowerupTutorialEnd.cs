/*
 * Tutorial end that fails unless the player holds an active GiantPowerup.
 */
using UnityEngine;

public class PowerupTutorialEnd : TutorialEnd
{
	public override bool HasFailed()
	{
		return !MainGame.instance.playerController.HasActivePowerup<GiantPowerup>();
	}
}
