using System;
using System.Collections.Generic;
using System.IO;

public class GiftHistory : Savable
{
	public int giftsClaimedToday;
	private DateTime day;
	private Dictionary<int, List<string>> sentToday = new Dictionary<int, List<string>>();

	public void Update(DateTime now)
	{
		if (now.Date != day)
		{
			day = now.Date;
			giftsClaimedToday = 0;
			sentToday.Clear();
		}
	}

	public bool HasSentToday(int giftId, string userId)
	{
		List<string> userIds;
		return day == DateTimeManager.instance.Now.Date && sentToday.TryGetValue(giftId, out userIds) && userIds.Contains(userId);
	}

	public void RegisterSend(DateTime now, int giftId, string userId)
	{
		Update(now);
		List<string> userIds;
		if (!sentToday.TryGetValue(giftId, out userIds))
		{
			userIds = new List<string>();
			sentToday.Add(giftId, userIds);
		}
		if (!userIds.Contains(userId))
		{
			userIds.Add(userId);
		}
	}

	public void RegisterClaim(DateTime now)
	{
		Update(now);
		giftsClaimedToday++;
	}

	public void WriteSaveData(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);

		Utils.BinarySaveUtils.WriteDateTime(day, writer);
		writer.Write(giftsClaimedToday);
		writer.Write(sentToday.Count);
		foreach (KeyValuePair<int, List<string>> pair in sentToday)
		{
			writer.Write(pair.Key);
			Utils.BinarySaveUtils.WriteStringList(pair.Value, writer);
		}
	}

	public void ReadSaveData(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		day = Utils.BinarySaveUtils.ReadDateTime(reader);
		giftsClaimedToday = reader.ReadInt32();
		sentToday.Clear();
		int giftCount = reader.ReadInt32();
		for (int i = 0; i < giftCount; i++)
		{
			int giftId = reader.ReadInt32();
			sentToday.Add(giftId, Utils.BinarySaveUtils.ReadStringList(reader));
		}
	}
}
