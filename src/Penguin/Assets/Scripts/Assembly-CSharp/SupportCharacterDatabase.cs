/*
 * Loads the support character descriptions from the description database on first access and keeps
 * them in a static list for later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SupportCharacterDatabase
{
	private static List<SupportCharacterDescription> _supportCharacterDescriptions;
	public static List<SupportCharacterDescription> supportCharacterDescriptions
	{
		get
		{
			if (_supportCharacterDescriptions == null)
			{
				_supportCharacterDescriptions = DescriptionDatabase.FindDescriptions<SupportCharacterDescription>();
			}
			return _supportCharacterDescriptions;
		}
	}
}
