/*
 * Challenge task that adds each game's powerupsCollected to a running count when GameOverEvent
 * fires, and reports progress only when that game's count is positive. The target is the
 * description's count. The running count is not clamped to it, so it can exceed that maximum. The
 * count is saved and loaded as an Int32 after a header.
 */
using UnityEngine;
using System.IO;

public class CollectPowerupTask : ChallengeTask
{
	public CollectPowerupTask(CollectPowerupTaskDescription description) : base(description)
	{
	}
	
	public CollectPowerupTaskDescription collectPowerupTaskDescription
	{
		get
		{
			return description as CollectPowerupTaskDescription;
		}
	}
	
	protected override void StartImpl()
	{
		GameEventManager.instance.GameOverEvent += OnGameOverEvent;
	}
	
	public override void Stop()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
		}
	}
	
	void OnGameOverEvent()
	{
		if (MainGame.instance.powerupsCollected > 0)
		{
			count += MainGame.instance.powerupsCollected;
			OnProgress();
		}
	}
	
	public override int GetCurrentValue()
	{
		return count;
	}
	
	public override int GetMaxValue()
	{
		return collectPowerupTaskDescription.count;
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
