/*
 * Opens a mystery box item: creates its loot, shows the name of its item reward, adds the loot to
 * the local player, then opens the menu and plays the sound if one is set. When no loot is created
 * nothing is shown or added.
 */
using UnityEngine;

public class MysteryBoxMenu : MonoBehaviour
{
	public AudioClip soundEffect;
	public UISprite itemSprite;
	public UILabel itemName;

	public MenuBase menuBase;

	public void ShowAndAddMysteryBoxItem(Item.BaseItem mysteryBoxItem)
	{
		MysteryBoxDescription mysteryBoxDescription = mysteryBoxItem.description as MysteryBoxDescription;
		Loots loots = mysteryBoxDescription.CreateLoots(new EarnEventSource(EarnEventSourceType.Others));
		if (loots != null)
		{
			LootItemReward itemReward = loots.GetReward<LootItemReward>();
			itemName.text = itemReward.GetName();

			loots.AddToPlayer(MainController.instance.localPlayer);

			menuBase.Activate();

			if (soundEffect != null)
			{
				NGUITools.PlaySound(soundEffect);
			}
		}
	}
}
