using System.Xml.Linq;

public class RocketStatUpgradeDescription : StatUpgradeDescription {
	public int distance;

	public RocketStatUpgradeDescription() : base() {}

	public override string name { get { return "Rocket"; } }
	public override string iconPrefab { get { return "Icon/StatUpgradeRocket"; } }

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		distance = ParseIntXmlAttribute(element, "distance");
	}

	public override string GetUpgradeText() {
		Utils.LocalizationUtils.SetTempReplacementText("amount", distance.ToString());
		return "+"+Utils.LocalizationUtils.Get("DistanceAmount");
	}

	public override float ModifyValue(float value) {
		return value + distance;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription) {
		Merge(statUpgradeDescription as RocketStatUpgradeDescription);
	}

	public void Merge(RocketStatUpgradeDescription rocketStatUpgradeDescription) {
		distance += rocketStatUpgradeDescription.distance;
	}
}
