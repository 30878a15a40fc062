/*
 * Freezes the game when the player enters this trigger, unless the player is invincible or in
 * flight mode.
 */
using UnityEngine;

public class FreezeOnPlayerImpact : MonoBehaviour
{
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			if (!MainGame.instance.playerController.invincible && 
				!MainGame.instance.IsInFlightMode())
			{
				MainGame.instance.EnterFreezeMode();
			}
		}
	}

}
