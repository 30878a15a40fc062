/*
 * Adds the distance since the last mode ended, times multiplyer, to the value. multiplyer is read
 * from XML and defaults to 0, which leaves values unchanged.
 */
using UnityEngine;
using Requirements;
using System.Xml.Linq;

namespace Modifiers
{
	public class AddDistanceSinceLastModeEnd : ValueModifier 
	{
		public float multiplyer;

		public AddDistanceSinceLastModeEnd(Requirement requirement, float multiplyer)
			:base(requirement)
		{
			this.multiplyer = multiplyer;
		}

		public AddDistanceSinceLastModeEnd()
		{
		}

		public override void InitializeFromXml(XElement element) 
		{
			base.InitializeFromXml(element);
			this.multiplyer = Description.ParseFloatXmlAttribute(element, "multiplyer", 0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			// Example: value 10, distance 50 and multiplyer 0.2 give 20.
			return valueToModify + levelContext.DistanceFromLastModeEnd() * this.multiplyer;
		}
	}
}
