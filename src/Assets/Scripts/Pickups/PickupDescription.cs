public abstract class PickupDescription : Description {
	public PickupDescription() : base() {}
	public abstract GamePickupDescription GetGamePickup();
}
