/*
 * Reads how many icicles fall, the player distance that triggers them and the animation to play,
 * on top of the game object section settings.
 */
using System.Xml.Linq;

namespace TrackSections {
	public class FallingIciclesSectionDescription : GameObjectSectionDescription
	{
		public float distanceToPlayer;
		public int iciclesToFall;
		public string animationName;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			this.distanceToPlayer = Description.ParseFloatXmlAttribute(element, "playerDistance");
			// iciclesToFall defaults to 1 when the attribute is missing. playerDistance comes from
			// an attribute and animationName from a child element.
			this.iciclesToFall = Description.ParseIntXmlAttribute(element, "iciclesToFall", 1);
			this.animationName = Description.ParseStringFromChildXmlElement(element, "animationName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new FallingIciclesSection(this, names);
		}
	}
}
