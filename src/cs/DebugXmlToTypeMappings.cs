/*
 * Maps the XML element names of debug actions to their description types and creates an instance
 * by name through reflection. The static constructor fills the table once, before first use. A
 * duplicate key there would make Dictionary.Add throw, and the type would then fail to initialize.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Debug xml to type mappings.
/// </summary>
public class DebugXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;

	static DebugXmlToTypeMappings()
	{
		mappings = new Dictionary<string, Type>();
		mappings.Add("addCoins", typeof(AddCoinsDebugDescription));
		mappings.Add("addCash", typeof(AddCashDebugDescription));
		mappings.Add("addExp", typeof(AddExpDebugDescription));
		mappings.Add("resetGame", typeof(ResetGameDebugDescription));
		mappings.Add("offsetTime", typeof(OffsetTimeDebugDescription));
		mappings.Add("resetTimeOffset", typeof(ResetTimeOffsetDebugDescription));
		mappings.Add("audioChannelVolume", typeof(AudioChannelVolumeDebugDescription));
		mappings.Add("localizeTest", typeof(LocalizeTestDebugDescription));
		mappings.Add("emptyEnergy", typeof(EmptyEnergyDebugDescription));
		mappings.Add("addFriendEnergy", typeof(AddFriendEnergyDebugDescription));
		mappings.Add("addFakeGift", typeof(AddFakeGiftDebugDescription));
	}

	/// <summary>
	/// Unknown names give null, and a null name makes ContainsKey throw. Each mapped type needs a
	/// public parameterless constructor, and callers cast the returned object.
	/// </summary>
	public static object CreateInstanceFromXmlName(string xmlName)
	{
		if (mappings.ContainsKey(xmlName))
		{
			return Activator.CreateInstance(mappings[xmlName]);
		}
		return null;
	}
}
