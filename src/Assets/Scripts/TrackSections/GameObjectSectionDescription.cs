/*
 * Reads every gameObjectName child element, in order, as the prefab names. The same array is
 * returned as the prefab names and handed to every section this description creates.
 */
using System.Xml.Linq;
using UnityEngine;

namespace TrackSections {
	public class GameObjectSectionDescription : TrackSectionDescription
	{
		protected string[] names;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			names = Description.ParseStringsFromChildXmlElement(element, "gameObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
		    return new GameObjectSection(this, names);
		}
		
		public override string[] GetGameObjectPrefabNames() {
			return names;
		}
	}
}
