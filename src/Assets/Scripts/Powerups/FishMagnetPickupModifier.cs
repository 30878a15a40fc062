public class FishMagnetPickupModifier : PickupModifier {
	
	public FishMagnetPowerup fishMagnetPowerup;
	
	public FishMagnetPickupModifier (FishMagnetPowerup fishMagnetPowerup) : base () {
		this.fishMagnetPowerup = fishMagnetPowerup;
	}
	
	public override UnityEngine.GameObject ModifyPickup (UnityEngine.GameObject pickup) {
		fishMagnetPowerup.SetFishMagnetEffect(pickup, true);
		return pickup;
	}
}
