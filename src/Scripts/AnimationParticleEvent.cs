/*
 * Spawns a named object from GameObjectDatabase at this object's position; a null result is
 * skipped.
 */
using UnityEngine;

public class AnimationParticleEvent : MonoBehaviour {

	public void CreateParticle(string name)
	{
		GameObject particle = GameObjectDatabase.instance.InstantiateGameObject(name);
		if (particle != null)
		{
			particle.transform.position = this.transform.position;
		}
	}
}
