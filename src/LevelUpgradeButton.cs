/*
 * Offers the next level of one penguin item: it shows the target level and the first cost entry,
 * and moves an arrow over the stat entry that matches the level's first stat upgrade. When there
 * is no next level it hides itself and the arrow. A click levels up if affordable and otherwise
 * opens the first not-enough-resource menu; SetPenguinItem must be called before Refresh or
 * OnClick.
 */
using UnityEngine;

public class LevelUpgradeButton : MenuElement 
{
	public UILabel levelLabel;
	public UILabel costLabel;
	public Transform costIconContainer;
	public PenguinItem penguinItem;
	public GameObject upgradeArrow;
	public StatUpgradeEntry[] upgradeEntries;

	public void SetPenguinItem(PenguinItem penguinItem)
	{
		this.penguinItem = penguinItem;
		Refresh();
	}

	public void Refresh()
	{
		PenguinLevelDescription nextLevelDescription = penguinItem.GetNextLevelDescription();
		if (nextLevelDescription != null)
		{
			gameObject.SetActive(true);

			Utils.LocalizationUtils.SetTempReplacementText("level", nextLevelDescription.level.ToString());
			levelLabel.text = Utils.LocalizationUtils.Get("UpgradeToLevel");
			MenuUtils.SetPrice(nextLevelDescription.cost.costs[0], costIconContainer, costLabel);

			StatUpgradeEntry matchingStatUpgradeEntry = FindMatchingStatUpgradeEntry(nextLevelDescription);

			if (matchingStatUpgradeEntry != null)
			{
				upgradeArrow.SetActive(true);
				upgradeArrow.transform.position = GetUpgradeArrowPosition(matchingStatUpgradeEntry);
			}
			else
			{
				// No entry matches the first stat upgrade, so the arrow has nothing to point at.
				upgradeArrow.SetActive(false);
			}
		}
		else
		{
			gameObject.SetActive(false);
			upgradeArrow.SetActive(false);
		}
	}

	private StatUpgradeEntry FindMatchingStatUpgradeEntry(PenguinLevelDescription levelDescription)
	{
		StatUpgradeDescription statUpgradeDescription = levelDescription.statUpgrades[0];
		foreach (StatUpgradeEntry entry in upgradeEntries)
		{
			if (entry.IsMatchingStatUpgradeDescription(statUpgradeDescription))
			{
				return entry;
			}
		}
		return null;
	}

	private Vector3 GetUpgradeArrowPosition(StatUpgradeEntry upgradeEntry)
	{
		// Only x follows the entry; y and z keep the arrow's current position.
		Vector3 position = upgradeArrow.transform.position;
		position.x = upgradeEntry.transform.position.x;
		return position;
	}

	public void OnClick()
	{
		PenguinLevelDescription nextLevelDescription = penguinItem.GetNextLevelDescription();
		if (nextLevelDescription != null)
		{ 
			if (nextLevelDescription.cost.CanAfford(MainController.instance.localPlayer))
			{
				penguinItem.TryToLevelUp();
			}
			else
			{
				nextLevelDescription.cost.GotoFirstNotEnoughMenu(menuBase);
			}
		}
	}
}
