public class LetterPickupDescription : GamePickupDescription {
	
	public LetterPickupDescription() : base () {}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<LetterPickup>();
	}
}
