/*
 * Reads the animation name and an optional animated child name from child elements, on top of the
 * game object section settings, and builds an AnimatedSection.
 */
using System.Xml.Linq;
using UnityEngine;

namespace TrackSections {
	public class AnimatedSectionDescription : GameObjectSectionDescription
	{
		public string animationName;
		/// <summary>
		/// When this is null, AnimatedSection animates the section root instead of a named child.
		/// </summary>
		public string animateObjectName;
		public WrapMode wrapMode = WrapMode.Once; // Once by default
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			this.animationName = Description.ParseStringFromChildXmlElement(element, "animationName");
			this.animateObjectName = Description.ParseStringFromChildXmlElement(element, "animateObjectName");
		}
		
		public override TrackSection CreateTrackSection() {
			return new AnimatedSection(this, this.names);
		}
	}
}
