/*
 * Challenge task that adds each game's bonusModeCount to a running count when GameOverEvent fires,
 * and reports progress only when that count was positive. The target is the description's count,
 * and the running count is not clamped to it. Stop unsubscribes only while the GameEventManager
 * singleton still exists. The count is saved as an Int32 after a header.
 */
using UnityEngine;
using System.IO;

public class EnterBonusModeTask : ChallengeTask
{
	public EnterBonusModeTask (EnterBonusModeTaskDescription description) : base(description)
	{
	}

	public EnterBonusModeTaskDescription enterBonusModeTaskDescription
	{
		get
		{
			return description as EnterBonusModeTaskDescription;
		}
	}
	
	protected override void StartImpl ()
	{
		GameEventManager.instance.GameOverEvent += OnGameOverEvent;
	}
	
	public override void Stop ()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
		}
	}
	
	void OnGameOverEvent ()
	{
		if (MainGame.instance.bonusModeCount > 0) {
			count += MainGame.instance.bonusModeCount;
			OnProgress ();
		}
	}
		
	public override int GetCurrentValue ()
	{
		return count;
	}
		
	public override int GetMaxValue ()
	{
		return  enterBonusModeTaskDescription.count;
	}
		
	public int count;
			
	protected override void WriteSaveDataImpl (BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader (writer);
		writer.Write (count);
	}
	
	protected override void ReadSaveDataImpl (BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader (reader);
		count = reader.ReadInt32 ();
	}
}
