/*
 * Builds a straight run of track from a start piece, a random number of middle pieces and an end
 * piece, placing each piece at the previous piece's end waypoint. The piece names come from its
 * StraightSectionDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TrackSections {
	public class StraightSection : TrackSection
	{
		public int length;
		
		public StraightSection (TrackSectionDescription trackSectionDescription) : base (trackSectionDescription)
		{
		}
		
		public StraightSectionDescription straightSectionDescription {
			get {
				return trackSectionDescription as StraightSectionDescription;
			}
		}
		
		private int generateLength(LevelContext levelContext) {
			int max = getMaxTrackSectionLength(levelContext);
			int min = getMinTrackSectionLength(levelContext);
			// Scales Random.value across the span between the two helper values, floors the result
			// and adds min.
			return Mathf.FloorToInt(UnityEngine.Random.value * (max - min)) + min;
		}
		
		public override void initialize(LevelContext levelContext) {
			// length is set before base.initialize runs, and CreateTrackObjects reads it to decide
			// how many middle pieces to place.
			this.length = generateLength(levelContext);
			base.initialize(levelContext);
		}
		
		private int getMaxTrackSectionLength(LevelContext levelContext) {
			return 1;
		}
		
		private int getMinTrackSectionLength(LevelContext levelContext) {
			return 3;
		}
	
		public override TrackObject[] CreateTrackObjects() {
			var result = new List<TrackObject>();
			// Produces length + 2 objects: one start piece, length middle pieces and one end
			// piece. For example, length 2 gives start, mid, mid, end.
			result.Add(this.CreateTrackObject(this.straightSectionDescription.startGameObjectName, this.startPoint));
			for (int n = 0; n < length; n++)
			{
				result.Add(this.CreateTrackObject(this.straightSectionDescription.midGameObjectName, result[result.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			}
			result.Add(this.CreateTrackObject(this.straightSectionDescription.endGameObjectName, result[result.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			return result.ToArray();
		}

		/// <summary>
		/// An overload of the inherited single-name CreateTrackObject that also places the object
		/// at a given point.
		/// </summary>
		private TrackObject CreateTrackObject(string name, DirectionalPoint3 position)
		{
			// A missing start or end name falls back to the middle piece, so a description may
			// give only midGameObjectName.
			if (name == null)
			{
				name = this.straightSectionDescription.midGameObjectName;
			}
			var trackObject = CreateTrackObject(name);
			trackObject.MatchStartWaypointToDirectionalPosition(position);
			return trackObject;
		}
	}
}
