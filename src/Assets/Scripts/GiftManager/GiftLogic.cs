using System;
using System.Collections.Generic;

public class GiftLogic
{
	public virtual List<LootReward> GetCombinedRewards(List<LootReward> individualRewards)
	{
		List<LootReward> combined = new List<LootReward>();
		Dictionary<Type, LootValueReward> totals = new Dictionary<Type, LootValueReward>();

		foreach (LootReward reward in individualRewards)
		{
			LootValueReward valueReward = reward as LootValueReward;
			if (valueReward == null)
			{
				combined.Add(reward);
				continue;
			}

			LootValueReward total;
			if (totals.TryGetValue(reward.GetType(), out total))
			{
				total.amount += valueReward.amount;
			}
			else
			{
				total = (LootValueReward)valueReward.CreateLootReward(valueReward.amount);
				totals.Add(reward.GetType(), total);
				combined.Add(total);
			}
		}

		return combined;
	}

	public virtual List<GiftCollection> GetCombinedRequests(List<GiftCollection> individualRequests)
	{
		List<GiftCollection> combined = new List<GiftCollection>();
		Dictionary<int, GiftCollection> byRequestItem = new Dictionary<int, GiftCollection>();

		foreach (GiftCollection request in individualRequests)
		{
			GiftCollection total;
			if (!byRequestItem.TryGetValue(request.description.requestItemId, out total))
			{
				total = new GiftCollection(request.description);
				byRequestItem.Add(request.description.requestItemId, total);
				combined.Add(total);
			}

			foreach (string userId in request.userIds)
			{
				if (!total.userIds.Contains(userId))
				{
					total.userIds.Add(userId);
				}
			}
		}

		return combined;
	}

	public virtual bool CanSendTo(int giftId, string userId)
	{
		return true;
	}
}
