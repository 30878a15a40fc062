using System.Xml.Linq;

public abstract class GamePickupDescription : PickupDescription {

	public string pickupEffectPrefab;
	public string prefab;
	public string flyIconPrefab;

	public GamePickupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		prefab = ParseStringXmlAttribute(element, "prefab");
		flyIconPrefab = ParseStringXmlAttribute(element, "flyIconPrefab");
		pickupEffectPrefab = ParseStringXmlAttribute(element, "pickupEffectPrefab");
	}

	public override GamePickupDescription GetGamePickup() {
		return this;
	}

	public abstract Pickup AddPickupComponent(UnityEngine.GameObject gameObject);	

	public virtual string GetPrefabName(LevelContext levelContext) {
		return prefab;
	}
}
