/*
 * Knocks an object loose when the player hits it, or when a collision reaches it while its body is
 * kinematic. OnPushed stops the animation, makes the body dynamic, moves it to the scene root,
 * switches its layer and enables an optional DestroyTimer.
 */
using UnityEngine;
using Utils;

public class PushedByPlayer : MonoBehaviour
{	
	public int layerAfterPushed = 10;	
	public float pushPower = 2.0f;
	
	public void OnPlayerHit(ControllerColliderHit collision)
	{
		Rigidbody body = this.rigidbody;
		if (body != null) 
		{
			this.OnPushed();
			body.AddForceAtPosition(collision.moveDirection.normalized * this.pushPower, collision.point);
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision)
	{		
		this.OnPlayerHit(collision);
	}
	
	public void OnCollisionEnter(Collision collisionInfo)
	{
		Rigidbody body = this.rigidbody;
		if (body != null && body.isKinematic) 
		{
			this.OnPushed();
			// Gives the other body the relative velocity of the impact.
			collisionInfo.collider.rigidbody.velocity = collisionInfo.relativeVelocity;
		}
	}

	private void OnPushed()
	{
		this.animation.Stop();
		this.animation.enabled = false;
		this.rigidbody.isKinematic = false;
		BradevioMainController.instance.AttachToRootScene(this.transform);
		this.gameObject.layer = layerAfterPushed;
		DestroyTimer timer = this.GetComponent<DestroyTimer>();
		if (timer != null)
		{
			timer.enabled = true;
		}
	}
	
}
