/*
 * Runtime support character whose level is its stacked item count, capped at the description's max
 * level. The level index is that level minus one, and upgrade lookups use the shared levels
 * description at that index.
 */
using UnityEngine;
using System.Collections.Generic;
using Item;

public class SupportCharacter : BaseItem
{
	public SupportCharacter(SupportCharacterDescription description) : base(description)
	{
	}
	
	public SupportCharacterDescription supportCharacterDescription
	{
		get { return description as SupportCharacterDescription; }
	}
	
	public int level
	{
		get { return Mathf.Min(GetItemCount(), supportCharacterDescription.maxLevel); }
	}
	
	public int levelIndex
	{
		get { return level-1; }
	}
	
	public bool isMaxLevel
	{
		get { return level >= supportCharacterDescription.maxLevel; }
	}
	
	public PenguinLevelDescription GetCurrentLevelDescription()
	{
		return supportCharacterDescription.levels.levels[levelIndex];
	}
	
	public List<StatUpgradeDescription> GetAllLatestStatUpgradeDescriptions()
	{
		// Returns only this level's own upgrades, whereas GetUpgradedValue walks back through
		// lower levels.
		return supportCharacterDescription.levels.levels[levelIndex].statUpgrades;
	}
	
	public float GetUpgradedValue<T>(float value) where T : StatUpgradeDescription
	{
		return supportCharacterDescription.levels.GetUpgradedValueAtLevel<T>(value, levelIndex);
	}
}
