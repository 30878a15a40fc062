/*
 * Exposes this HUD object as a SingletonBehaviour instance with a cached transform, registering in
 * Start and removing itself on destroy.
 */
using UnityEngine;
using Utils;

public class StarIcon : SingletonBehaviour
{
	public Transform cachedTransform;

	private void Start()
	{
		this.RegisterInstance();
		this.cachedTransform = base.transform;
	}
	
	public static StarIcon instance
	{
		get
		{
			return SingletonBehaviour.GetInstance<StarIcon>();
		}
	}
	
	private void OnDestroy()
	{
		this.RemoveInstance();
	}
}
