/*
 * Debug action that picks a random gift description and appends a gift of that item to the local
 * game user's gift list, with that user as sender.
 */
using System.Collections.Generic;

/// <summary>
/// Add fake gift debug description.
/// </summary>
public class AddFakeGiftDebugDescription : DebugActionDescription
{
	public override void Start()
	{
		var giftDescriptions = DescriptionDatabase.FindDescriptions<GiftDescription>();
		var giftDescription = Utils.RandomUtils.PickRandomFromArray(giftDescriptions);
		
		var gift = new Social.Gift();
		// The gift id is the current time from DateTimeManager, turned into a string.
		gift.id = DateTimeManager.instance.Now.ToString();
		gift.itemId = giftDescription.id;
		gift.sender = MainController.instance.facebookSocialPlatformManager.localGameUser;

		// The gift list can be null before the first gift, so it is created here before Add.
		if (MainController.instance.facebookSocialPlatformManager.localGameUser.gifts == null)
		{
			MainController.instance.facebookSocialPlatformManager.localGameUser.gifts = new List<Social.Gift>();
		}
		
		MainController.instance.facebookSocialPlatformManager.localGameUser.gifts.Add(gift);
	}
}
