public class PowerupPickup : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject pickupParticleEffect;
	public int powerupDescriptionId;
	
	public void OnTriggerEnter(UnityEngine.Collider other) {		
		if (other.gameObject.tag == "Player") {			
			other.gameObject.SendMessage("OnPowerupPickup", this);
			UnityEngine.Object.DestroyObject(gameObject);
			
			if (pickupParticleEffect != null) {
				var go = MainGame.instance.InstantiateEffectGameObject (pickupParticleEffect);
				go.transform.position = transform.position;
			}
		}
	}
}
