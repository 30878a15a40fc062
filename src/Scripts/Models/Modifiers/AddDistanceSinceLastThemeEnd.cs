/*
 * Adds the distance since the last theme ended, times multiplyer, once that distance reaches
 * fromDistance. Both are read from XML and default to 0. The constructor that takes a requirement
 * sets only multiplyer.
 */
using UnityEngine;
using Requirements;
using System.Xml.Linq;

namespace Modifiers
{
	public class AddDistanceSinceLastThemeEnd : ValueModifier 
	{
		public float multiplyer;
		public float fromDistance;

		public AddDistanceSinceLastThemeEnd(Requirement requirement, float multiplyer)
			:base(requirement)
		{
			this.multiplyer = multiplyer;
		}

		public AddDistanceSinceLastThemeEnd()
		{
		}

		public override void InitializeFromXml(XElement element) 
		{
			base.InitializeFromXml(element);
			this.multiplyer = Description.ParseFloatXmlAttribute(element, "multiplyer", 0f);
			this.fromDistance = Description.ParseFloatXmlAttribute(element, "fromDistance", 0f);
		}

		public override float Apply(float valueToModify, LevelContext levelContext) 
		{
			float distance = levelContext.DistanceFromLastThemeEnd();
			// Example: with fromDistance 100 and multiplyer 0.1, a distance of 80 leaves the value
			// unchanged and 120 adds 12.
			if (distance >= this.fromDistance)
			{
				return valueToModify + distance * this.multiplyer;
			}
			else
			{
				return valueToModify;
			}
		}
	}
}
