/*
 * Ignores the input and the level context and always returns a weight of 400.
 */
using UnityEngine;

namespace Modifiers
{
	public class SetTrackSectionWeightVeryHighModifier : ValueModifier 
	{
		// Use this for initialization
		public SetTrackSectionWeightVeryHighModifier()
		{
		}
		
		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			return 400;
		}
	}
}
