/*
 * During initialization, picks a number of child objects named icicle to fall when the player
 * comes within a set distance, and deactivates all the others. An active LessIciclePowerup on the
 * player lowers the chance that any icicle falls in this section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Requirements;

namespace TrackSections {
	public class FallingIciclesSection : GameObjectSection
	{
		public FallingIciclesSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames) : base(trackSectionDescription, gameObjectNames)
		{
		}

		public FallingIciclesSectionDescription fallingIciclesSectionDescription {
			get {
				return (FallingIciclesSectionDescription)trackSectionDescription;
			}
		}

		public override void initialize(LevelContext levelContext) {
			base.initialize(levelContext);

			List<GameObject> icicles = new List<GameObject>();
			icicles.AddRange(Utils.GameObjectUtils.FindChildrenWithName(gameObject, "icicle", int.MaxValue));
			float chance = 1;

			LessIciclePowerup lessIciclePowerup = levelContext.playerController.GetActivePowerup<LessIciclePowerup>();
			if (lessIciclePowerup != null) {
				// percentLess is a percentage; for example, 25 gives a chance of 0.75.
				chance = 1 - .01f * lessIciclePowerup.lessIciclePowerupDescription.percentLess;
			}

			// A single roll decides all the falls. If it fails, no icicle is animated and every
			// icicle is deactivated below.
			if (UnityEngine.Random.value <= chance) {
				for(int i = 0; i < fallingIciclesSectionDescription.iciclesToFall; i++) {
					GameObject icicle = Utils.RandomUtils.PickRandomFromArray(icicles);
					icicles.Remove(icicle); // So we do not falsely get a destroyed object when picking from the remaining icicles
					TrackObjectAnimationPlayer player = icicle.AddComponent<TrackObjectAnimationPlayer>();
					player.animationName = fallingIciclesSectionDescription.animationName;
					player.requirement = new DistanceToPlayerRequirement(fallingIciclesSectionDescription.distanceToPlayer, icicle.transform);
					icicle.renderer.enabled = false;
				}
			}
			
			// Only icicles not picked to fall remain in the list, so these are the ones that get
			// deactivated.
			foreach (GameObject icicle in icicles) {
				icicle.SetActive(false);
			}
		}
	}
}
