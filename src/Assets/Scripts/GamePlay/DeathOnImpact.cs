/*
 * Makes an obstacle deadly on contact. A normal player hit spawns an optional impact effect at the
 * controller and sends OnImpactDeath to the player. An invincible hit attaches an optional effect
 * to the player, shakes the camera, destroys gameObjectToDestroy and sends OnImpactDestroy. Start
 * falls back to this object when no target is assigned.
 */
using UnityEngine;
using Utils;

public class DeathOnImpact : MonoBehaviour
{
	public GameObject impactParticle;

	public GameObject destroyParticle;

	public GameObject gameObjectToDestroy;

	// Use this for initialization
	void Start ()
	{
		if (this.gameObjectToDestroy == null)
		{
			this.gameObjectToDestroy = this.gameObject;
		}
	}

	public void OnPlayerHit(ControllerColliderHit collision)
	{
		if (this.impactParticle != null)
		{
			GameObject particle = MainGame.instance.InstantiateEffectGameObject(this.impactParticle);
			particle.transform.position = collision.controller.transform.position;
		}

		GameObject player = collision.controller.gameObject;
		player.SendMessage("OnImpactDeath");
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision)
	{
		if (this.destroyParticle != null)
		{
			GameObject particle = MainGame.instance.InstantiateEffectGameObject(this.destroyParticle);
			particle.transform.localPosition = Vector3.zero;
			Utils.GameObjectUtils.AttachGameObjectToParent(particle.transform, MainGame.instance.playerController.cachedTransform, true);
		}

		if (CameraShakeListener.instance != null) 
		{
			CameraShakeListener.instance.Shake(
				MainGame.instance.playerController.cachedTransform, 
				3, 
				Vector3.one, 
				new Vector3(2f, 0.5f, 1f), 
				0.02f, 
				50f, 
				0.5f);
		}

		// Unity carries out Destroy at the end of the frame, so the message below still runs and
		// collision data stays usable.
		GameObject.Destroy(this.gameObjectToDestroy);
		

		GameObject player = collision.controller.gameObject;
		player.SendMessage("OnImpactDestroy");
	}
}
