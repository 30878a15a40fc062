/*
 * Turns a list of prefab names into track objects laid end to end, starting at the section's start
 * point.
 */
using UnityEngine;

namespace TrackSections {
	public class GameObjectSection : TrackSection
	{
		private string[] gameObjectNames;
		
		public GameObjectSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription)
		{
			this.gameObjectNames = gameObjectNames;
		}

		public GameObject gameObject {
			get {
				// Valid only once track objects exist; the first one stands for the whole section.
				return trackObjects[0].gameObject;
			}
		}
		
		public override TrackObject[] CreateTrackObjects() {
			TrackObject[] trackObjects = new TrackObject[gameObjectNames.Length];
			DirectionalPoint3 start = startPoint;
			// Each object's start waypoint is matched to the previous object's end, so the names
			// are placed in array order.
			for (int i = 0; i < gameObjectNames.Length; i++) {
				trackObjects[i] = CreateTrackObject(gameObjectNames[i]);
				trackObjects[i].MatchStartWaypointToDirectionalPosition(start);
				start = trackObjects[i].GetEndWaypoint().ToDirectionalPoint3();
			}
			return trackObjects;
		}
	}
}
