/*
 * Challenge task that counts tokens earned through TokenEarnedEvent toward the description's
 * count. The count is saved and loaded as an Int32 after a header.
 */
using UnityEngine;
using System.IO;

public class CollectibleTask : ChallengeTask
{
	public CollectibleTask(CollectibleTaskDescription description) : base(description)
	{
	}
	
	
	public CollectibleTaskDescription collectibleTaskDescription
	{
		get
		{
			return description as CollectibleTaskDescription;
		}
	}
	
	protected override void StartImpl()
	{
		GameEventManager.instance.TokenEarnedEvent += OnTokenEarned;
	}
	
	public override void Stop()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.TokenEarnedEvent -= OnTokenEarned;
		}
	}
	
	void OnTokenEarned(int amount)
	{
		if (amount > 0)
		{
			// Clamps to the target. For example, target 10, count 8 and amount 5 give 10, so this
			// path never passes the maximum. Amounts of zero or less are ignored.
			count = Mathf.Min(count + amount, collectibleTaskDescription.count);
			OnProgress();
		}
	}
	
	public override int GetCurrentValue()
	{
		return count;
	}
	
	public override int GetMaxValue()
	{
		return collectibleTaskDescription.count;
	}
	
	public int count;
	
	protected override void WriteSaveDataImpl(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write(count);
	}
	
	protected override void ReadSaveDataImpl(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		count = reader.ReadInt32();
	}
}
