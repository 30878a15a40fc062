/*
 * Ignores the input and always returns int.MaxValue shifted right once, 1073741823, as a float.
 */
using UnityEngine;

namespace Modifiers
{
	public class SetTrackSectionWeightMaxModifier : ValueModifier 
	{
		// Use this for initialization
		public SetTrackSectionWeightMaxModifier()
		{
		}
		
		public override float Apply(float valueToModify, LevelContext levelContext)  
		{
			return int.MaxValue >> 1;
		}
	}
}
