using System.Xml.Linq;

namespace Requirements {
	public class PlayerLevelRequirement : Requirement {
		
		public int level;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			level = ParseIntXmlAttribute(element, "level", 0);
		}
		
		public override bool IsSatisfied(RequirementContext context) {
			return MainController.instance.localPlayer.level.level >= level;
		}
	}
	
	public class HaveCoinDoublerRequirement : HaveItemRequirement {
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			itemId = 60015;
			count = 1;
		}
	}
	
	public class OwnsItemInInventoryRequirement : HaveItemRequirement {
		
	}
	
	public class BoughtStarterPackRequirement : HavePurchasedIAPRequirement {
		
		public override bool IsSatisfied(RequirementContext context) {
			return MainController.instance.localPlayer.OwnsItemWithDescriptionType<IAPStarterPackDescription>();
		}
	}
	
	public class TimeSinceLastInterstitialRequirement : Requirement {
		
		public float minutes;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			minutes = ParseFloatXmlAttribute(element, "minutes", 0);
		}
		
		public override bool IsSatisfied(RequirementContext context) {
			return InterstitialAdManager.MinutesSinceLastDisplayedAd() >= minutes;
		}
	}
	
	public class GamesStartedInCurrentSessionRequirement : Requirement {
		
		public int count;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			count = ParseIntXmlAttribute(element, "count", 0);
		}
		
		public override bool IsSatisfied(RequirementContext context) {
			return MainGame.gamesStartedCount >= count;
		}
	}
}
