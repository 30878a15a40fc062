/*
 * Shows one loot reward's name and icon, destroying any earlier icon first and clearing the icon
 * when disabled.
 */
using UnityEngine;

public class LevelUpRewardEntry : MenuElement
{
	public UILabel label;
	public Transform iconContainer;

	private void OnDisable()
	{
		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
	}

	public void SetLootReward(LootReward lootReward)
	{
		label.text = lootReward.GetName();

		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		lootReward.CreateIcon(iconContainer);
	}
}
