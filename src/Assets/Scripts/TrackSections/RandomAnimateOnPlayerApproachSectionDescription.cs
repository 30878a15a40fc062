/*
 * Collects every animationName child element into animationNames and builds a
 * RandomAnimateOnPlayerApproachSection. The base description still fills its single animationName
 * field from the same element name.
 */
using System.Xml.Linq;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSectionDescription : AnimateOnPlayerApproachSectionDescription
	{
		public string[] animationNames;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			animationNames = Description.ParseStringsFromChildXmlElement(element, "animationName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new RandomAnimateOnPlayerApproachSection(this, this.names);
		}
	}
}
