/*
 * Forwards collisions on this object's collider to the assigned MonsterController.
 */
using UnityEngine;

public class OnCollisionEnterProxy : MonoBehaviour 
{
	public MonsterController playerController;

	private void OnCollisionEnter(Collision collision) 
	{
		this.playerController.OnCollisionEnter(collision);
	}
}
