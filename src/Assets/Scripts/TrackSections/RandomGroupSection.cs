/*
 * After base initialization, keeps a random number of the child groups named by the description
 * and destroys the rest, choosing which ones to destroy at random.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TrackSections {
	public class RandomGroupSection : GameObjectSection
	{
		private string[] gameObjectNames;
		
		public RandomGroupSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}

		public RandomGroupSectionDescription randomGroupSectionDescription {
			get {
				return trackSectionDescription as RandomGroupSectionDescription;
			}
		}
		
		public override void initialize (LevelContext levelContext)
		{
			base.initialize (levelContext);

			List<GameObject> groups = Utils.GameObjectUtils.FindChildrenListWithName(gameObject, randomGroupSectionDescription.groupName, int.MaxValue);
			
			// The count comes from RangeInt with min and max + 1 as its bounds. Example: with 5
			// groups found and a count of 2, 3 groups are destroyed; a count at or above the group
			// total destroys none.
			int groupCount = Utils.RandomUtils.RangeInt(randomGroupSectionDescription.minGroupsToShow, randomGroupSectionDescription.maxGroupsToShow + 1);
			int groupsToDestroy = Mathf.Max(0, groups.Count - groupCount);
			
			for (int i = 0; i < groupsToDestroy; i++) {
				GameObject randomGroupToDestroy = Utils.RandomUtils.PickRandomFromArray(groups);
				// Removing the pick first stops the same group from being chosen twice.
				groups.Remove(randomGroupToDestroy);
				GameObject.Destroy(randomGroupToDestroy);
			}
		}
	}
}
