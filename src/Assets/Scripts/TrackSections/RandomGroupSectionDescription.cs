/*
 * Reads the group child name and the minGroupsToShow and maxGroupsToShow attributes that
 * RandomGroupSection uses, on top of the game object names, and builds that section.
 */
using System.Xml.Linq;

namespace TrackSections {
	public class RandomGroupSectionDescription : GameObjectSectionDescription
	{
		public string groupName;
		public int minGroupsToShow;
		public int maxGroupsToShow;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			groupName = Description.ParseStringFromChildXmlElement(element, "groupName");
			minGroupsToShow = Description.ParseIntXmlAttribute(element, "minGroupsToShow");
			maxGroupsToShow = Description.ParseIntXmlAttribute(element, "maxGroupsToShow");
		}
		
		public override TrackSection CreateTrackSection() {
			return new RandomGroupSection(this, names);
		}
	}
}
