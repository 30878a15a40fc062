/*
 * Builds the random-object variant of the approach-triggered section from the same XML settings as
 * its base description.
 */
using UnityEngine;

namespace TrackSections {
	public class AnimateRandomObjectOnPlayerApproachSectionDescription : AnimateOnPlayerApproachSectionDescription
	{
		public override TrackSection CreateTrackSection() {
			return new AnimateRandomObjectOnPlayerApproachSection(this, this.names);
		}
	}
}
