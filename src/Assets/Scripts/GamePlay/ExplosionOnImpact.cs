/*
 * Turns an object into an explosive that goes off once: when the player hits it, when something
 * collides with it, or after a delay when another explosion reaches it. Explode pushes every
 * rigidbody in range except CharacterControllers and sends OnExplosionHit to each collider. It
 * then spawns the effect and sound, shakes the camera and destroys itself. Other explosives answer
 * OnExplosionHit with a timer, which chains the blasts.
 */
using UnityEngine;
using Utils;

public class ExplosionOnImpact : MonoBehaviour
{
	public float radius = 5f;
	public float power = 1800f;
	public AudioClip explosionAudioClip;
	
	public GameObject explosionEffect;

	private Timer explodeTimer;
	private bool exploded = false;
		
	public void OnPlayerHit(ControllerColliderHit collision)
	{
		GameObject player = collision.controller.gameObject;
		player.SendMessage("OnExplosionDeath");

		this.Explode();
	}
	
	public void OnInvinciblePlayerHit(ControllerColliderHit collision)
	{
		this.Explode();
	}


	private void Explode()
	{
		if (!this.exploded)
		{
			// The flag is set first, so any later call from a collision, a hit or a chain timer
			// returns at once.
			this.exploded = true;
			Vector3 explosionPosition = this.transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPosition, this.radius);
			foreach (Collider hit in colliders) 
			{
				if (!hit){
					continue;
				}
				

				//Check that we are not dealing with CharacterController, because they don't have rigidbody
				bool isCharacterController = (hit is CharacterController);
				
				if(!isCharacterController && hit.rigidbody != null)
				{					
					hit.rigidbody.AddExplosionForce(this.power, explosionPosition, this.radius, 3.0f);
				}
				
				hit.gameObject.SendMessage("OnExplosionHit", base.gameObject, SendMessageOptions.DontRequireReceiver);
			}

			if (this.explosionEffect != null)
			{
				GameObject explosionInstance = MainGame.instance.InstantiateEffectGameObject(this.explosionEffect);
				explosionInstance.transform.position = this.transform.position;
				Utils.AudioUtils.PlayAudio(explosionInstance, this.explosionAudioClip, AudioChannelType.Environment);
			}
			
			Utils.CameraUtils.ShakeCamera(new Vector3(2f,2f,2f), 1);
			GameObject.Destroy(this.gameObject);
		}
	}

	public void OnExplosionHit(GameObject source)
	{
		if (this.explodeTimer == null)
		{
			float distance = (this.gameObject.transform.position - source.transform.position).magnitude;
			// The delay grows by 0.03 s per unit of distance, so a bomb 10 units away goes off 0.3
			// s later. The null check keeps only the first timer.
			this.explodeTimer = Utils.TimerUtils.StartTimer(this.gameObject, distance * 0.03f, Explode);
		}
	}

	public void OnCollisionEnter(Collision collisionInfo)
	{
		this.Explode();
	}
}
