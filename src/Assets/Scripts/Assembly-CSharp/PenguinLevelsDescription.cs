/*
 * Holds the ordered levels read from the "level" children of one XML element and answers upgrade
 * queries for a level index. Lookups walk backwards from the requested index to index 0. An
 * upgrade set at a lower level therefore keeps applying until a higher level supplies one of the
 * same type. PenguinDescription and SupportCharacterDescription each build one from their own
 * element.
 */
using UnityEngine;

using System.Collections.Generic;

using System.Xml.Linq;

public class PenguinLevelsDescription : Description
{
	public List<PenguinLevelDescription> levels;

	public int maxLevel
	{
		// Equals the number of parsed levels, so three levels give a max level of 3 and valid
		// indices 0 to 2.
		get { return levels.Count; }
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		levels = new List<PenguinLevelDescription>();
		
		foreach (XElement levelElement in element.Elements("level"))
		{
			PenguinLevelDescription levelDescription = new PenguinLevelDescription();
			levelDescription.InitializeFromXml(levelElement);
			levels.Add(levelDescription);
		}
		
		levels.TrimExcess();
	}
	
	public StatUpgradeDescription GetDefaultStatUpgradeDescription()
	{
		if (levels.Count > 0 && levels[0].statUpgrades.Count > 0)
		{
			return levels[0].statUpgrades[0];
		}
		
		return null;
	}

	public T GetLatestStatUpgradeDescriptionAtLevel<T>(int levelIndex) where T : StatUpgradeDescription
	{
		for (int currentLevelIndex = levelIndex; currentLevelIndex >= 0; --currentLevelIndex)
		{
			T statUpgradeDescription = levels[currentLevelIndex].GetStatUpgradeDescription<T>();
			
			if (statUpgradeDescription != null)
			{
				return statUpgradeDescription;
			}
		}
		
		return null;
	}
	
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptionsAtLevel(int levelIndex)
	{
		var statUpgradeDescriptions = new List<StatUpgradeDescription>();
		
		for (int currentLevelIndex = levelIndex; currentLevelIndex >= 0; --currentLevelIndex)
		{
			foreach (StatUpgradeDescription statUpgradeDescription in levels[currentLevelIndex].statUpgrades)
			{
				// The walk runs from the highest index down, so the first upgrade seen for an
				// exact runtime type wins. For example, at index 2 a magnet upgrade on level 2
				// hides the one on level 0.
				if (!ContainsStatUpgradeDescription(statUpgradeDescriptions, statUpgradeDescription.GetType()))
				{
					statUpgradeDescriptions.Add(statUpgradeDescription);
				}
			}
		}
		
		return statUpgradeDescriptions;
	}
	
	private bool ContainsStatUpgradeDescription(List<StatUpgradeDescription> statUpgradeDescriptions, System.Type type)
	{
		foreach (StatUpgradeDescription statUpgradeDescription in statUpgradeDescriptions)
		{
			if (statUpgradeDescription.GetType() == type)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public float GetUpgradedValueAtLevel<T>(float value, int levelIndex) where T : StatUpgradeDescription
	{
		StatUpgradeDescription statUpgradeDescription = GetLatestStatUpgradeDescriptionAtLevel<T>(levelIndex);
		
		if (statUpgradeDescription != null)
		{
			return statUpgradeDescription.ModifyValue(value);
		}
		
		return value;
	}
}
