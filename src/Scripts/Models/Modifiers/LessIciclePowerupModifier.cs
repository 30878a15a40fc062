/*
 * Scales the value down by the active LessIciclePowerup's percentLess, and leaves it unchanged
 * when there is none.
 */
using UnityEngine;

namespace Modifiers
{
	public class LessIciclePowerupModifier : ValueModifier
	{
		// Use this for initialization
		public LessIciclePowerupModifier()
		{
		}
		
		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			LessIciclePowerup powerup = levelContext.playerController.GetActivePowerup<LessIciclePowerup>();
			if (powerup!= null)
			{
				// Example: a percentLess of 25 turns 8 into 6.
				return valueToModify * ( 1.0f - 0.01f * powerup.lessIciclePowerupDescription.percentLess);
			}
			else
			{
				return valueToModify;
			}
			
		}
	}
}
