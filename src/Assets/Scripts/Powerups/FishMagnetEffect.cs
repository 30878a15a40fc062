public class FishMagnetEffect : UnityEngine.MonoBehaviour {
	
	private MonsterController playerController;
	private UnityEngine.Transform target;
	private UnityEngine.Transform thisTransform;
	private UnityEngine.Transform parentTransform;

	public void Start () {
		thisTransform = transform;
		parentTransform = transform.parent;
		
		var sphereCollider = collider as UnityEngine.SphereCollider;
		sphereCollider.radius = MainGame.instance.GetUpgradedValue<MagnetRadiusStatUpgradeDescription> (sphereCollider.radius);
	}
	
	public void OnDisable () {
		UnityEngine.Object.Destroy (gameObject);
	}

	public void LateUpdate () {
		if (target != null) {
			parentTransform.position = UnityEngine.Vector3.Lerp (thisTransform.position, target.position, UnityEngine.Time.deltaTime * 10) + (playerController.GetVelocity() / 2) * UnityEngine.Time.deltaTime;
		}
	}
	
	public void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.gameObject.tag == "Player") {
			playerController = other.gameObject.GetComponent<MonsterController>();
			target = other.transform;
			this.collider.enabled = false;
		}
	}
}
