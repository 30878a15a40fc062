using System.Xml.Linq;

public class StarPickupDescription : GamePickupDescription {

	public int stars;

	public StarPickupDescription() : base() {}

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		stars = ParseIntXmlAttribute(element, "stars");
	}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<StarPickup>();
	}
}
