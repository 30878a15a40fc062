using System.Collections.Generic;
using UnityEngine;
using TrackSections;

public class LevelContext : Requirements.RequirementContext
{
	public MainGame mainGame;
	public float distanceTravelled;
	public DirectionalPoint3 lastTrackSectionEndPoint = DirectionalPoint3.zero;
	public List<TrackSectionDescription> trackSectionHistory = new List<TrackSectionDescription>();
	public float trackPathLength;
	public float lastModeStartDistance;
	public float lastModeEndDistance;
	public float lastThemeStartDistance;
	public float lastThemeEndDistance;
	public float lastStartEdgeDistance;
	public float lastPowerupDistance;
	public int trackSectionCountSincePreviousEndEdge;

	public LevelContext(MainGame mainGame, float distanceTravelled)
	{
		this.mainGame = mainGame;
		this.distanceTravelled = distanceTravelled;
		trackPathLength = distanceTravelled;
		lastModeStartDistance = distanceTravelled;
		lastModeEndDistance = distanceTravelled;
		lastThemeStartDistance = distanceTravelled;
		lastThemeEndDistance = distanceTravelled;
		lastStartEdgeDistance = distanceTravelled;
		lastPowerupDistance = distanceTravelled;
	}

	public MonsterController playerController
	{
		get { return mainGame.playerController; }
	}

	public TrackSectionDescription lastTrackSectionDescription
	{
		get
		{
			if (trackSectionHistory.Count == 0)
			{
				return null;
			}
			return trackSectionHistory[trackSectionHistory.Count - 1];
		}
	}

	public void AddTrackSectionDescriptionToHistory(TrackSection trackSection)
	{
		TrackSectionDescription description = trackSection.trackSectionDescription;
		float start = trackSection.totalPreviousPathLength;
		float end = start + trackSection.GetPathLength();

		if (description.modeStart)
		{
			lastModeStartDistance = start;
		}
		if (description.modeEnd)
		{
			lastModeEndDistance = end;
		}
		if (description.themeStart)
		{
			lastThemeStartDistance = start;
		}
		if (description.themeEnd)
		{
			lastThemeEndDistance = end;
		}
		if (description.hasStartEdge)
		{
			lastStartEdgeDistance = start;
		}
		if (description.hasEndEdge)
		{
			trackSectionCountSincePreviousEndEdge = 0;
		}
		else
		{
			trackSectionCountSincePreviousEndEdge++;
		}
		if (trackSection.ContainsPowerup())
		{
			lastPowerupDistance = end;
		}

		trackSectionHistory.Add(description);
		lastTrackSectionEndPoint = trackSection.endPoint;
		trackPathLength = end;
	}

	public void SetNewPlayerPosition(Vector3 position)
	{
		float distance = mainGame.currentTrackSection.GetTotalDistanceTravelled(position);
		if (distance > distanceTravelled)
		{
			distanceTravelled = distance;
		}
	}

	public void ResetPlayerPositionOnTrackPath(Vector3 position)
	{
		distanceTravelled = mainGame.currentTrackSection.GetTotalDistanceTravelled(position);
	}

	public float DistanceFrom(float distance)
	{
		return Mathf.Max(0.0f, trackPathLength - distance);
	}

	public float DistanceFromLastModeStart()
	{
		return DistanceFrom(lastModeStartDistance);
	}

	public float DistanceFromLastModeEnd()
	{
		return DistanceFrom(lastModeEndDistance);
	}

	public float DistanceFromLastThemeStart()
	{
		return DistanceFrom(lastThemeStartDistance);
	}

	public float DistanceFromLastThemeEnd()
	{
		return DistanceFrom(lastThemeEndDistance);
	}

	public int GetTrackSectionCountSincePreviousEndEdge()
	{
		return trackSectionCountSincePreviousEndEdge;
	}
}
