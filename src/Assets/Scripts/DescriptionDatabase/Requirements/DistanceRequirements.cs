using System.Xml.Linq;
using UnityEngine;

namespace Requirements {
	public abstract class DistanceRequirement : Requirement {
		
		public float distance;
		
		public DistanceRequirement() {
			
		}
		
		public DistanceRequirement(float distance) {
			this.distance = distance;
		}
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			distance = ParseFloatXmlAttribute(element, "distance", 0);
		}
		
		protected abstract float GetDistance(LevelContext levelContext);
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return GetDistance((LevelContext)requirementContext) >= distance;
		}
	}
	
	public class AtLeastDistanceRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.trackPathLength;
		}
	}
	
	public class AtMostDistanceRequirement : AtLeastDistanceRequirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return GetDistance((LevelContext)requirementContext) <= distance;
		}
	}
	
	public class AtLeastDistanceFromLastModeStartRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFromLastModeStart();
		}
	}
	
	public class AtLeastDistanceFromLastModeEndRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFromLastModeEnd();
		}
	}
	
	public class AtLeastDistanceFromLastThemeStartRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFromLastThemeStart();
		}
	}
	
	public class AtLeastDistanceFromLastThemeEndRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFromLastThemeEnd();
		}
	}
	
	public class AtLeastDistanceFromLastPowerupRequirement : DistanceRequirement {
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFrom(levelContext.lastPowerupDistance);
		}
	}
	
	public class AtLeastDistanceFromLastStartEdgeRequirement : DistanceRequirement {
		
		public AtLeastDistanceFromLastStartEdgeRequirement(float distance) : base(distance) {
			
		}
		
		protected override float GetDistance(LevelContext levelContext) {
			return levelContext.DistanceFrom(levelContext.lastStartEdgeDistance);
		}
	}
	
	public class DistanceToPlayerRequirement : Requirement {
		
		public float distance;
		public Transform target;
		
		public DistanceToPlayerRequirement(float distance, Transform target) {
			this.distance = distance;
			this.target = target;
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			Vector3 playerPosition = ((LevelContext)requirementContext).playerController.cachedTransform.position;
			return (target.position - playerPosition).magnitude <= distance;
		}
	}
}
