/*
 * Challenge task that counts games played. Each GameOverEvent adds one and reports progress, and
 * the description's count is the target. The count is written as an Int32 after a header and read
 * back in the same order, so writer and reader must stay in step.
 */
using UnityEngine;
using System.IO;

public class PlayGamesTask : ChallengeTask
{
	public PlayGamesTask(PlayGamesTaskDescription description) : base(description)
	{
	}
	
	public PlayGamesTaskDescription playGamesTaskDescription
	{
		get
		{
			return description as PlayGamesTaskDescription;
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
		++count;
		OnProgress();
	}
	
	public override int GetCurrentValue()
	{
		return count;
	}
	
	public override int GetMaxValue()
	{
		return playGamesTaskDescription.count;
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
