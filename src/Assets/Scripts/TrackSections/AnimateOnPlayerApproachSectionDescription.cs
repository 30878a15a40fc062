/*
 * Adds the playerDistance attribute to the animated section settings and builds an
 * AnimateOnPlayerApproachSection from its game object names.
 */
using System.Xml.Linq;

namespace TrackSections {
	public class AnimateOnPlayerApproachSectionDescription : AnimatedSectionDescription
	{
		public float distanceToPlayer;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			this.distanceToPlayer = Description.ParseFloatXmlAttribute(element, "playerDistance");
		}
		
		public override TrackSection CreateTrackSection() {
			return new AnimateOnPlayerApproachSection(this, this.names);
		}
	}
}
