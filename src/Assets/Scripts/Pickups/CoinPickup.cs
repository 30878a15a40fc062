public class CoinPickup : Pickup {

	public CoinPickup() : base() {}

	public CoinPickupDescription coinPickupDescription { get { return pickupDescription as CoinPickupDescription; } }
	
	public override UnityEngine.Transform GetFlyIconTarget () {
		return CoinIcon.instance.cachedTransform;
	}
	
	protected override void OnPickedUp(MonsterController playerController) {
		playerController.OnCoinPickUp(coinPickupDescription);
	}
}
