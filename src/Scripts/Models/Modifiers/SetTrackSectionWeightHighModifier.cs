/*
 * Ignores the input and the level context and always returns a weight of 320.
 */
using UnityEngine;

namespace Modifiers
{
	public class SetTrackSectionWeightHighModifier : ValueModifier 
	{
		// Use this for initialization
		public SetTrackSectionWeightHighModifier()
		{
		}
		
		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			return 320;
		}
	}
}
