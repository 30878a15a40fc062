/*
 * Builds each of its chained track objects as a BezierTrackObject that carries the description's
 * flipped flag.
 */
using UnityEngine;

namespace TrackSections {
	public class CurveSection : GameObjectSection {
		public CurveSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}
		
		protected override TrackObject CreateTrackObject(string name) {
			return new BezierTrackObject(name, this.trackSectionDescription.flipped);
		}
	}
}
