/*
 * An animated section whose animation waits for a distance-to-player requirement, measured from
 * the animated object using the distance its description read.
 */
using UnityEngine;
using Requirements;

namespace TrackSections {
	public class AnimateOnPlayerApproachSection : AnimatedSection
	{
		public AnimateOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}
	
		public AnimateOnPlayerApproachSectionDescription animateOnPlayerApproachSectionDescription {
			get {
				// The cast throws if the section was built from a different description type; the
				// shown descriptions pass themselves in.
				return (AnimateOnPlayerApproachSectionDescription)trackSectionDescription;
			}
		}
		
		public override Requirement GetRequirementToAnimate() {
			return new DistanceToPlayerRequirement(animateOnPlayerApproachSectionDescription.distanceToPlayer, animateGameObject.transform);
		}
	}
}
