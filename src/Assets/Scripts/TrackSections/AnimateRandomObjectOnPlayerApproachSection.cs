/*
 * Animates one randomly chosen child named animateObjectName, instead of a fixed child.
 */
using UnityEngine;
using Utils;
using Requirements;

namespace TrackSections {
	public class AnimateRandomObjectOnPlayerApproachSection : AnimateOnPlayerApproachSection
	{
		public AnimateRandomObjectOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}
		
		/// <summary>
		/// This is reached once through the cached animateGameObject property, so the animation
		/// player and the distance requirement both use the same random pick.
		/// </summary>
		protected override GameObject GetGameObjectToAnimate() {
			GameObject[] contenders = GameObjectUtils.FindChildrenWithName(gameObject, animatedSectionDescription.animateObjectName, int.MaxValue);
			return RandomUtils.PickRandomFromArray(contenders);
		}
	}
}
