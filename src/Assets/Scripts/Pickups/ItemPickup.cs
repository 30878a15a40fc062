public class ItemPickup : UnityEngine.MonoBehaviour {
	public UnityEngine.AudioClip pickupSound;
	public UnityEngine.GameObject pickupParticleEffect;
	public int itemDescriptionId;

	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			if (itemDescriptionId > 0) {
				ItemDescription itemDescription = DescriptionDatabase.FindDescription<ItemDescription>(itemDescriptionId);
				if (itemDescription != null) {
					MainGame.instance.itemsCollected.Add(itemDescription.CreateItem());
				}
			}
			
			UnityEngine.Object.DestroyObject(gameObject);
			
			if (pickupParticleEffect != null) {
				var go = MainGame.instance.InstantiateEffectGameObject (pickupParticleEffect);
				go.transform.position = transform.position;
			}
			if (pickupSound != null) Utils.AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
		}
	}
}
