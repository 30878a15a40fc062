/*
 * Reads the start, middle and end prefab names from child elements and builds a StraightSection,
 * whose length is chosen when the section initializes.
 */
using System.Xml.Linq;
using UnityEngine;

namespace TrackSections {
	public class StraightSectionDescription : TrackSectionDescription
	{
		public string startGameObjectName, midGameObjectName, endGameObjectName;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			startGameObjectName = Description.ParseStringFromChildXmlElement(element, "startGameObjectName");
			midGameObjectName = Description.ParseStringFromChildXmlElement(element, "midGameObjectName");
			endGameObjectName = Description.ParseStringFromChildXmlElement(element, "endGameObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
		    return new StraightSection(this);
		}
		
		public override string[] GetGameObjectPrefabNames() {
			// Lists the names in start, middle, end order. A null start or end name is replaced by
			// the middle name only later, when StraightSection builds its pieces.
			return new string[]{startGameObjectName,midGameObjectName,endGameObjectName};
		}
	}
}
