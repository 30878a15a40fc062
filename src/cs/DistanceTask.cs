/*
 * Challenge task that keeps the best single-game distance. On each GameOverEvent it stores
 * MainGame's distance only if that beats the stored value, then reports progress. Current and
 * maximum values are the floors of the stored and target distances; for example, 149.9 toward 150
 * shows as 149 of 150. The distance is saved as a float after a header.
 */
using UnityEngine;
using System.IO;

public class DistanceTask : ChallengeTask
{
	public DistanceTask(DistanceTaskDescription description) : base(description)
	{
	}
	
	public DistanceTaskDescription distanceTaskDescription
	{
		get
		{
			return description as DistanceTaskDescription;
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
		if (MainGame.instance.distance > distance)
		{
			distance = MainGame.instance.distance;
			OnProgress();
		}
	}
	
	public override int GetCurrentValue()
	{
		return Mathf.FloorToInt(distance);
	}
	
	public override int GetMaxValue()
	{
		return Mathf.FloorToInt(distanceTaskDescription.distance);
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
