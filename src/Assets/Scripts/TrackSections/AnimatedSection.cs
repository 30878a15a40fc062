/*
 * A section that, during initialization, attaches a TrackObjectAnimationPlayer to one of its game
 * objects and gives it an animation name and a requirement from overridable hooks. The object and
 * the requirement are looked up lazily and cached. Subclasses change the behaviour by overriding
 * GetGameObjectToAnimate, GetRequirementToAnimate and GetAnimationName.
 */
using UnityEngine;
using Requirements;

namespace TrackSections {
	public class AnimatedSection : GameObjectSection
	{
		public AnimatedSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}

		private Requirement _requirement;
		private GameObject _animateGameObject;
		
		public override void initialize(LevelContext levelContext) {
			base.initialize(levelContext);
			// The animated object is resolved here, through the section's first track object,
			// after base initialization has run.
			TrackObjectAnimationPlayer player = animateGameObject.AddComponent<TrackObjectAnimationPlayer>();
			player.animationName = GetAnimationName();
			player.requirement = requirement;
		}

		public AnimatedSectionDescription animatedSectionDescription {
			get {
				return (AnimatedSectionDescription)trackSectionDescription;
			}
		}
		
		public Requirement requirement {
			get {
				// The base hook returns null, and in that case the hook is called again on every
				// access.
				if (_requirement == null) {
					_requirement = GetRequirementToAnimate();
				}
				return _requirement;
			}
		}
		
		public GameObject animateGameObject {
			get {
				// Unity's null check is also true for a destroyed object, which makes this look
				// the object up again.
				if (_animateGameObject == null) {
					_animateGameObject = GetGameObjectToAnimate();
				}
				return _animateGameObject;
			}
		}
		
		protected virtual GameObject GetGameObjectToAnimate() {
			GameObject toAnimate = gameObject;
			// Without a name the section root is animated; with a name, a child with that name
			// under the root is used.
			if (animatedSectionDescription.animateObjectName != null) {
				toAnimate = gameObject.transform.FindChild(animatedSectionDescription.animateObjectName).gameObject;
			}
			return toAnimate;
		}
		
		public virtual Requirement GetRequirementToAnimate() {
			return null;
		}
		
		public virtual string GetAnimationName() {
			return animatedSectionDescription.animationName;
		}
	}
}
