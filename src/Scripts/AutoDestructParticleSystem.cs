/*
 * Destroys objectToDestroy, which defaults to this GameObject, once its Animation, its AudioSource
 * and every ParticleSystem on itself and its children have finished. Awake caches the components
 * and Start fills in the default target. Each LateUpdate then checks all three conditions and
 * destroys the target through the pool-aware helper.
 */
using UnityEngine;
using Utils;

public class AutoDestructParticleSystem : MonoBehaviour
{
	public GameObject objectToDestroy; // Note: this will self destruct if null
	
	public bool ignoreAudio;
	public bool ignoreAnimation;

	private Animation thisAnimation;
	private AudioSource thisAudio;
	private ParticleSystem[] particleSystems; 

	public void LateUpdate()
	{
		if (IsAnimationFinished() && IsAudioFinished())
		{
			bool isAlive = false;
			for (int i = 0, c = particleSystems.Length; i < c; ++i)
			{
				// Passing false checks each system on its own, because the array already holds the
				// children's systems.
				if (particleSystems[i].IsAlive (false))
				{
					isAlive = true;
					break;
				}
			}

			if (!isAlive)
			{
				GameObjectUtils.GameObjectPoolAwareDestroy(objectToDestroy);
			}
		}	
	}
	
	private bool IsAudioFinished()
	{
        // A looping clip counts as finished, because otherwise it would keep isPlaying true
        // forever and block destruction.
        return ignoreAudio || thisAudio == null || thisAudio.loop || !thisAudio.isPlaying;
	}
	
	private bool IsAnimationFinished()
	{
        return ignoreAnimation || thisAnimation == null || !thisAnimation.isPlaying;
	}
	
	private void Awake()
	{
		thisAnimation = this.animation;
		thisAudio = this.audio;
		particleSystems = GameObjectUtils.FindComponentsInSelfAndChildren<ParticleSystem>(this.gameObject).ToArray();
	}
	
	private void Start()
	{
		if (objectToDestroy == null)
		{
			objectToDestroy = this.gameObject;
		}
	}
}
