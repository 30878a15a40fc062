public abstract class PickupModifier {		
	public abstract UnityEngine.GameObject ModifyPickup(UnityEngine.GameObject pickup);
}
