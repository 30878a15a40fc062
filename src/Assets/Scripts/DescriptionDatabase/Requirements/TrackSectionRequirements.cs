using System.Xml.Linq;
using TrackSections;

namespace Requirements {
	public class NotSameAsLastSectionRequirement : Requirement {
		
		public TrackSectionDescription trackSectionDescription;
		
		public NotSameAsLastSectionRequirement(TrackSectionDescription trackSectionDescription) {
			this.trackSectionDescription = trackSectionDescription;
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return ((LevelContext)requirementContext).lastTrackSectionDescription != trackSectionDescription;
		}
	}
	
	public class HasEndEdgeInLastSectionRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			TrackSectionDescription last = ((LevelContext)requirementContext).lastTrackSectionDescription;
			return last != null && last.hasEndEdge;
		}
	}
	
	public class HasNoEndEdgeInLastSectionRequirement : Requirement {
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			TrackSectionDescription last = ((LevelContext)requirementContext).lastTrackSectionDescription;
			return last == null || !last.hasEndEdge;
		}
	}
	
	public class NotLastSectionWithTagRequirement : Requirement {
		
		public string tag;
		
		public NotLastSectionWithTagRequirement() {
			
		}
		
		public NotLastSectionWithTagRequirement(string tag) {
			this.tag = tag;
		}
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			tag = ParseStringXmlAttribute(element, "tag", null);
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			TrackSectionDescription last = ((LevelContext)requirementContext).lastTrackSectionDescription;
			return last == null || !last.HasTag(tag);
		}
	}
	
	public class NoActiveTrackWithTagRequirement : Requirement {
		
		public string tag;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			tag = ParseStringXmlAttribute(element, "tag", null);
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			foreach (TrackSection trackSection in ((LevelContext)requirementContext).mainGame.activeTrackSections) {
				if (trackSection.trackSectionDescription.HasTag(tag)) {
					return false;
				}
			}
			return true;
		}
	}
	
	public class MatchLastTrackSectionModeRequirement : Requirement {
		
		public TrackSectionMode mode;
		
		public MatchLastTrackSectionModeRequirement(TrackSectionMode mode) {
			this.mode = mode;
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			TrackSectionDescription last = ((LevelContext)requirementContext).lastTrackSectionDescription;
			TrackSectionMode lastMode = TrackSectionMode.Normal;
			if (last != null && !last.modeEnd) {
				lastMode = last.trackSectionMode;
			}
			return lastMode == mode;
		}
	}
	
	public class MatchLastTrackSectionThemeRequirement : Requirement {
		
		public string theme;
		
		public MatchLastTrackSectionThemeRequirement(string theme) {
			this.theme = theme;
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			TrackSectionDescription last = ((LevelContext)requirementContext).lastTrackSectionDescription;
			string lastTheme = null;
			if (last != null && !last.themeEnd) {
				lastTheme = last.theme;
			}
			return lastTheme == theme;
		}
	}
	
	public class LessThanNSectionSinceStartRequirement : Requirement {
		
		public int sections;
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			sections = ParseIntXmlAttribute(element, "n", 0);
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			return ((LevelContext)requirementContext).trackSectionHistory.Count < sections;
		}
	}
	
	public class LevelHeightRequirement : Requirement {
		
		public float minHeight;
		public float maxHeight;
		
		public LevelHeightRequirement() {
			
		}
		
		public LevelHeightRequirement(float minHeight, float maxHeight) {
			this.minHeight = minHeight;
			this.maxHeight = maxHeight;
		}
		
		public override void InitializeFromXml (XElement element)
		{
			base.InitializeFromXml (element);
			
			minHeight = ParseFloatXmlAttribute(element, "min", 0);
			maxHeight = ParseFloatXmlAttribute(element, "max", 0);
		}
		
		public override bool IsSatisfied(RequirementContext requirementContext) {
			float height = ((LevelContext)requirementContext).lastTrackSectionEndPoint.position.y;
			return height >= minHeight && height <= maxHeight;
		}
	}
}
