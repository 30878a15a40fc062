/*
 * Spawns a splash particle at the water surface whenever this object's height crosses the water
 * level in either direction, at most once every three frames. LateUpdate compares the stored
 * previous y with the current one and then stores the current one. SetPositionY lets other code
 * reset that previous height. The object deactivates itself once it sinks disableBelowWater units
 * below the surface.
 */
using UnityEngine;

public class GenerateWaterSplash : MonoBehaviour
{
	private const int MIN_FRAMES_BETWEEN_SPLASH = 3;
	
	public string defaultWaterSplashEffectPrefab = "ParticlePrefabs/watersplash_particles";

	public GameObject waterSplashEffectPrefab;
	
	public Vector3 positionOffset;

	public float disableBelowWater = 10f;

	private float prevY;

	private Transform thisTransform;

	private int frameSinceLastSplash = 0;

	private void Awake()
	{
		this.thisTransform = this.transform;
	}

	private void Start()
	{
		this.SetPositionY(this.thisTransform.position.y);
	}

	public void SetPositionY(float y)
	{
		this.prevY = y;
	}
	
	void LateUpdate()
	{
		float waterY = MainGame.instance.GetWaterY();
		Vector3 globalPosition = this.thisTransform.TransformPoint(this.positionOffset);
		
		float y = this.thisTransform.position.y;
		
		if (this.frameSinceLastSplash >= MIN_FRAMES_BETWEEN_SPLASH)
		{
			// Example: with water at 0, prevY 0.2 and y -0.1 is a downward crossing. prevY 0 and y
			// 0 is not, because a point exactly on the surface counts as below.
			if( (prevY > waterY && y <= waterY) || (prevY <= waterY && y > waterY))
			{
				
				this.frameSinceLastSplash = 0;
				
				GameObject splashParticle;
				if (this.waterSplashEffectPrefab != null)
				{
					splashParticle = MainGame.instance.InstantiateEffectGameObject(this.waterSplashEffectPrefab);
					
				}
				else
				{
					splashParticle = MainGame.instance.InstantiateEffectGameObject(this.defaultWaterSplashEffectPrefab);
				}
				
				Vector3 splashPosition = globalPosition;
				splashPosition.y = waterY;
				
				splashParticle.transform.position = splashPosition;
			}
		}
		
		SetPositionY(y);

		if (this.frameSinceLastSplash < MIN_FRAMES_BETWEEN_SPLASH)
		{
			this.frameSinceLastSplash++;
		}

		if (this.disableBelowWater >= 0)
		{
			if (y <= waterY - this.disableBelowWater)
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	public void OnDrawGizmos() 
	{
		Gizmos.color = Color.magenta;
		Gizmos.DrawSphere(this.transform.TransformPoint(this.positionOffset), 0.5f);
	}
}
