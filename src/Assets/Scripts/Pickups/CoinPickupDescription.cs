using System.Xml.Linq;

public class CoinPickupDescription : GamePickupDescription {

	public int coins;

	public CoinPickupDescription() : base() {}
	
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		coins = ParseIntXmlAttribute(element, "coins");
	}
	
	public override Pickup AddPickupComponent(UnityEngine.GameObject gameObject) {
		return gameObject.AddComponent<CoinPickup>();
	}
}
