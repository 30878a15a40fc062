/*
 * Challenge task that sums distance over games. Each GameOverEvent adds MainGame's distance to the
 * total and reports progress. Values are floored; for example, runs of 40.6 and 59.6 total 100.2
 * and show as 100. The float total is saved after a header.
 */
using UnityEngine;
using System.IO;

public class TotalDistanceTask : ChallengeTask
{
	public TotalDistanceTask(TotalDistanceTaskDescription description) : base(description)
	{
	}
	
	public TotalDistanceTaskDescription totalDistanceTaskDescription
	{
		get
		{
			return description as TotalDistanceTaskDescription;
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
		// A distance of zero or less adds nothing and reports no progress.
		if (MainGame.instance.distance > 0.00f)
		{
			distance += MainGame.instance.distance;
			OnProgress();
		}
	}
	
	public override int GetCurrentValue()
	{
		return Mathf.FloorToInt(distance);
	}
	
	public override int GetMaxValue()
	{
		return Mathf.FloorToInt(totalDistanceTaskDescription.distance);
	}

	public float distance;
	
	protected override void WriteSaveDataImpl(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write (distance);
	}
	
	protected override void ReadSaveDataImpl(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		distance = reader.ReadSingle();
	}
}
