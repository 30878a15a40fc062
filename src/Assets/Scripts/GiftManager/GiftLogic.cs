using System.Collections.Generic;

public abstract class GiftLogic
{
	public abstract List<LootReward> GetCombinedRewards(List<LootReward> individualRewards);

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
