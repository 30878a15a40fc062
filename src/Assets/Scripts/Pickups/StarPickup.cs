public class StarPickup : Pickup {

	public StarPickupDescription starPickupDescription { get { return pickupDescription as StarPickupDescription; } }

	public StarPickup() : base() {}

	public override UnityEngine.Transform GetFlyIconTarget () {
		return StarIcon.instance.cachedTransform;
	}

	protected override void OnPickedUp(MonsterController playerController) {		
		playerController.OnStarPickUp(starPickupDescription);
	}
}
