using System;
using System.Xml.Linq;

namespace Requirements {
	public class ActivePowerupRequirement : Requirement {
		
		public Type powerupType;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			powerupType = Type.GetType(ParseStringXmlAttribute(element, "type", null));
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return ((LevelContext)requirementContext).playerController.HasActivePowerupType(powerupType);
		}
	}
	
	public class ActiveFishFrenzyRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return ((LevelContext)requirementContext).playerController.HasActivePowerup<FishFrenzyPowerup>();
		}
	}
	
	public class RocketLandingRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return ((LevelContext)requirementContext).playerController.HasActivePowerup<RocketPowerup>();
		}
	}
	
	public class ActiveWeeklyChallengeRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			ChallengeItem weeklyChallengeItem = ChallengeManager.instance.weeklyChallengeItem;
			if (weeklyChallengeItem == null || !weeklyChallengeItem.IsSessionActive()) {
				return false;
			}
			CollectibleTask collectibleTask = ((LevelContext)requirementContext).mainGame.GetWeeklyChallengeCollectibleTask();
			return collectibleTask != null && !collectibleTask.IsCompleted();
		}
	}
	
	public class ActiveCollectLetterTaskRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			MainGame mainGame = ((LevelContext)requirementContext).mainGame;
			return mainGame.collectLetterTask != null && mainGame.lettersLeft.Count > 0;
		}
	}
}
