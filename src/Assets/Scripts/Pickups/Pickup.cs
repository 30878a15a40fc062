using System.Collections.Generic;

public abstract class Pickup : UnityEngine.MonoBehaviour	
{
	public static List<Pickup> allActivePickups = new List<Pickup>();

	public GamePickupDescription pickupDescription;
	public UnityEngine.AudioClip pickupSound;
	
	private UnityEngine.Vector3 defaultScale;
	private UnityEngine.Quaternion defaultRotation;
	
	public void Awake() {
		defaultScale = transform.localScale;
		defaultRotation = transform.rotation;
	}
	
	public void OnEnable () {
		FishMagnetEffect fishMagnetEffect = GetComponentInChildren<FishMagnetEffect>();
		if(fishMagnetEffect != null) {
			fishMagnetEffect.enabled = false;
			fishMagnetEffect.gameObject.collider.enabled = false;
		}
		allActivePickups.Add(this);
		OnEnablePickup();
	}

	public void OnDisable () {
		transform.localScale = defaultScale;
		transform.rotation = defaultRotation;
		allActivePickups.Remove(this);
		OnDisablePickup();
	}

	protected virtual void OnEnablePickup() {
	}

	protected virtual void OnDisablePickup() {
	}
	
	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			MonsterController playerController = other.GetComponent<MonsterController>();
			if (playerController != null && !playerController.IsDead()) {

				if(pickupDescription.pickupEffectPrefab != null) {
					var go = MainGame.instance.InstantiateEffectGameObject ( pickupDescription.pickupEffectPrefab );
					Utils.GameObjectUtils.AttachGameObjectToParent(go.transform, MainGame.instance.playerController.cachedTransform, true);
				}
				
				string flyIconPrefabName = GetFlyIconPrefabName();
				if (flyIconPrefabName != null) {
					Flycon.CreateInGame(MainGame.instance.InstantiateEffectGameObject(flyIconPrefabName), transform, GetFlyIconTarget());
				}
				if (pickupSound != null) Utils.AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
				Destroy();
				
				OnPickedUp(playerController);
			}
		}
	}

	protected abstract void OnPickedUp(MonsterController playerController);

	public virtual string GetFlyIconPrefabName() {
		return pickupDescription.flyIconPrefab;
	}
	
	public virtual UnityEngine.Transform GetFlyIconTarget () {
		return null;
	}

	public virtual void Destroy () {
		Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
	}
}
