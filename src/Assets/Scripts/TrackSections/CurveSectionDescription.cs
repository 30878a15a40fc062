/*
 * A game object section description that builds a CurveSection from its names.
 */
using UnityEngine;

namespace TrackSections {
	public class CurveSectionDescription : GameObjectSectionDescription {
		
		public override TrackSection CreateTrackSection() {
		    return new CurveSection(this, names);
		}
	}
}
