/*
 * Adds the number of track sections since the previous end edge, times multiplyer, to the value.
 * multiplyer is read from XML and defaults to 0.
 */
using UnityEngine;
using Requirements;
using System.Xml.Linq;

namespace Modifiers
{
	public class AddTrackSectionCountSinceLastEndEdge : ValueModifier 
	{
		public float multiplyer;

		public AddTrackSectionCountSinceLastEndEdge(Requirement requirement, float multiplyer)
			:base(requirement)
		{
			this.multiplyer = multiplyer;
		}

		public AddTrackSectionCountSinceLastEndEdge()
		{
		}

		public override void InitializeFromXml(XElement element) 
		{
			base.InitializeFromXml(element);
			this.multiplyer = Description.ParseFloatXmlAttribute(element, "multiplyer", 0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			// Example: 4 sections with multiplyer 5 add 20.
			return valueToModify + levelContext.GetTrackSectionCountSincePreviousEndEdge() * this.multiplyer;
		}
	}
}
