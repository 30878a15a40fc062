/*
 * Floats a rigidbody at waterLevel and plays one splash when the player's controller hits it above
 * water. FixedUpdate pushes up at the buoyancy point in proportion to how far that point lies
 * below waterLevel + floatHeight. OnPlayerHit spawns the splash at the water surface, and the done
 * flag keeps it to one splash.
 */
using UnityEngine;

public class Floater : MonoBehaviour
{
	public float waterLevel = -5.0f;
	public float floatHeight = 0.4f;
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;

	public GameObject waterSplashEffect;
	public AudioClip waterSplashAudioClip;

	private bool done;

	public void OnPlayerHit(ControllerColliderHit collision)
	{
		if (!this.done) 
		{
			MonsterController monster = collision.controller.gameObject.GetComponent<MonsterController>();
			if (!monster.IsBelowWater())
			{
				GameObject waterSplash = MainGame.instance.InstantiateEffectGameObject(this.waterSplashEffect);
				Vector3 waterSplashPosition = this.transform.position;
				waterSplashPosition.y = MainGame.instance.GetWaterY() + 0.1f;  
				waterSplash.transform.position = waterSplashPosition;
				if (this.waterSplashAudioClip != null)
				{
					Utils.AudioUtils.PlayAudio(base.gameObject, this.waterSplashAudioClip, AudioChannelType.Environment);
				}

				this.done = true;
			}

		}
	}	
	
	void FixedUpdate() 
	{
		// find out what the offset is to the centre of buoyancy in world space and how deep it is in the water
		Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		// Example: with waterLevel -5, floatHeight 0.4 and the point at -5.2, the factor is 1 -
		// (-0.2 / 0.4) = 1.5. At -4.6 or above it is zero or less, and no force is added.
		float forceFactor = 1.0f - ((actionPoint.y - waterLevel) / floatHeight);
		
		if (forceFactor > 0.0f) 
		{
			// apply a counter force
			Vector3 uplift = -Physics.gravity * (forceFactor - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(uplift, actionPoint);
		}
	}
}
