using System.Collections.Generic;

public class StatUpgradeXmlToTypeMappings {
	
	public static Dictionary<string, System.Type> mappings;
	
	
	static StatUpgradeXmlToTypeMappings() {
		mappings = new Dictionary<string, System.Type>();
		
		mappings.Add("magnet", typeof(MagnetStatUpgradeDescription));
		mappings.Add("rocket", typeof(RocketStatUpgradeDescription));
		mappings.Add("invincibility", typeof(InvincibilityStatUpgradeDescription));
		mappings.Add("flight", typeof(FlightStatUpgradeDescription));
		mappings.Add("score", typeof(ScoreStatUpgradeDescription));
		mappings.Add("bonusStar", typeof(BonusStarStatUpgradeDescription));
		mappings.Add("crateCoins", typeof(CrateCoinsStatUpgradeDescription));
		mappings.Add("doubleJump", typeof(DoubleJumpStatUpgradeDescription));
		mappings.Add("flightFill", typeof(FlightFillStatUpgradeDescription));
		mappings.Add("freeLife", typeof(FreeLifeStatUpgradeDescription));
		mappings.Add("hitMushroom", typeof(HitMushroomStatUpgradeDescription));
		mappings.Add("hitObstacle", typeof(HitObstacleStatUpgradeDescription));
		mappings.Add("iceBlockTaps", typeof(IceBlockTapsStatUpgradeDescription));
		mappings.Add("removeSnow", typeof(RemoveSnowStatUpgradeDescription));
		mappings.Add("gold", typeof(GoldStatUpgradeDescription));
		mappings.Add("boosterCost", typeof(BoosterCostStatUpgradeDescription));
		mappings.Add("flightMeterStart", typeof(FlightMeterStartStatUpgradeDescription));
		mappings.Add("magnetRadius", typeof(MagnetRadiusStatUpgradeDescription));
	}

	public static StatUpgradeDescription CreateStatUpgradeDescriptionFromXmlName(string xmlName) {
		if (mappings.ContainsKey(xmlName)) {
			return System.Activator.CreateInstance(mappings[xmlName]) as StatUpgradeDescription;
		}
		return null;
	}
}
