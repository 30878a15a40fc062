/*
 * When the player enters this trigger, it attaches an optional impact effect to the player, tells
 * the current flight mode it hit an obstacle, and then disables this component.
 */
using UnityEngine;
using Utils;

public class FlightModeObstable : MonoBehaviour {

	private void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			if (this.impactParticle != null)
			{
				GameObject particle = MainGame.instance.InstantiateEffectGameObject(this.impactParticle);
				GameObjectUtils.AttachGameObjectToParent(particle.transform, MainGame.instance.playerController.cachedTransform, true);
			}

			FlightMode flightMode = MainGame.instance.GetFlightMode();
			if (flightMode != null)
			{
				flightMode.OnHitObstable();
			}

			this.enabled = false;
		}
		
	}

	public GameObject impactParticle;
}
