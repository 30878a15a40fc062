/*
 * Plays one animation picked at random from the description's animationNames, instead of a single
 * configured name.
 */
using Requirements;

namespace TrackSections {
	public class RandomAnimateOnPlayerApproachSection : AnimateOnPlayerApproachSection
	{
		public RandomAnimateOnPlayerApproachSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}
		
		public RandomAnimateOnPlayerApproachSectionDescription randomAnimateOnPlayerApproachSectionDescription {
			get {
				return (RandomAnimateOnPlayerApproachSectionDescription)trackSectionDescription;
			}
		}
		
		/// <summary>
		/// Called once from AnimatedSection.initialize, so each section instance keeps the single
		/// name picked there.
		/// </summary>
		public override string GetAnimationName() {
			return Utils.RandomUtils.PickRandomFromArray(randomAnimateOnPlayerApproachSectionDescription.animationNames);
		}
	}
}
