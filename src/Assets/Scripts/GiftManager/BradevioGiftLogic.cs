/*
 * Game-specific gift rules: merges incoming friend-energy gifts into at most one energy reward and
 * one coin reward, and allows one send per gift id and user per day. Once the player's energy plus
 * the energy merged so far reaches the cap, each further energy gift pays coins instead, at a rate
 * that falls with the number of gifts claimed today.
 */
using UnityEngine;
using System.Collections.Generic;
using Social;

public class BradevioGiftLogic : GiftLogic {

	public override List<LootReward> GetCombinedRewards(List<LootReward> individualRewards)
	{
		List<LootReward> combined = new List<LootReward>();

		LootFriendEnergyReward totalEnergy = new LootFriendEnergyReward();

		LootCoinReward totalCoins = new LootCoinReward();

		LocalPlayer player = MainController.instance.localPlayer;
		player.giftHistory.Update(DateTimeManager.instance.Now);
		// The history is updated to the current time first. giftCount then advances once per
		// energy gift, so each substitute is paid at the rate for its own position in today's
		// claims.
		int giftCount = player.giftHistory.giftsClaimedToday;

		foreach (LootReward reward in individualRewards)
		{
			// Rewards of any other type are left out of the result.
			if (reward is LootFriendEnergyReward)
			{
				if (MainController.instance.localPlayer.friendEnergy + totalEnergy.amount < BradevioGameConstants.MAX_FRIEND_ENERGY)
				{
					totalEnergy.amount += reward.GetCount();
				}
				else  // substitute
				{
					// Example: with 4 gifts already claimed today, two capped gifts pay 50 coins
					// at count 4 and then 20 coins at count 5, for 70 in total.
					totalCoins.amount += GetCoinSubstituteAmount(giftCount);
				}

				++giftCount;
			}
		}

		if (totalEnergy.amount > 0)
		{
			combined.Add(totalEnergy);
		}
		if (totalCoins.amount > 0)
		{
			combined.Add(totalCoins);
		}

		return combined;
	}

	/// <summary>
	/// Maps today's claim count to coins: 0 to 4 give 50, 5 to 14 give 20, 15 to 44 give 10, 45 to
	/// 99 give 5, and 100 or more give nothing.
	/// </summary>
	private int GetCoinSubstituteAmount(int giftsClaimedToday)
	{
		int amount;
		if (giftsClaimedToday < 5)
		{
			amount = 50;
		}
		else if (giftsClaimedToday < 15)
		{
			amount = 20;
		}
		else if (giftsClaimedToday < 45)
		{
			amount = 10;
		}
		else if (giftsClaimedToday < 100)
		{
			amount = 5;
		}
		else
		{
			amount = 0;
		}

		return amount;
	}

	/// <summary>
	/// True unless the gift history records this gift id sent to this user today.
	/// </summary>
	public override bool CanSendTo(int giftId, string userId)
	{
		return !MainController.instance.localPlayer.giftHistory.HasSentToday(giftId, userId);
	}
}
