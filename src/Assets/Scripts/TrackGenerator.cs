/*
 * Chooses and builds track sections. Section descriptions are loaded once from DescriptionDatabase
 * and cached in a static list shared by all generators. generateNextTrackSection first drains
 * nextTrackSectionDescriptions in order. Only when that queue is empty does it pick among the
 * descriptions whose requirements the level context satisfies, weighted by each one's
 * GetWeightToAppear, and the chosen description creates a section initialized with the same
 * context.
 */
using UnityEngine;
using System.Collections.Generic;

using Utils;

public class TrackGenerator
{
	private static List<TrackSections.TrackSectionDescription> _trackSectionDescriptions;

	/// <summary>
	/// Descriptions forced to come next, taken from index 0 onward before any random choice.
	/// </summary>
	public List<TrackSections.TrackSectionDescription> nextTrackSectionDescriptions = new List<TrackSections.TrackSectionDescription>();

	public static List<TrackSections.TrackSectionDescription> trackSectionDescriptions
	{
		get
		{
			if(_trackSectionDescriptions == null)
			{
				_trackSectionDescriptions = DescriptionDatabase.FindDescriptions<TrackSections.TrackSectionDescription>();
			}
			return _trackSectionDescriptions;
		}
	}

	private TrackSections.TrackSectionDescription[] GetValidTrackSectionDescriptions(LevelContext levelContext)
	{
		List<TrackSections.TrackSectionDescription> ret = new List<TrackSections.TrackSectionDescription> ();
		foreach(TrackSections.TrackSectionDescription trackSectionDescription in trackSectionDescriptions)
		{
			if(trackSectionDescription.AreRequirementsSatisfied(levelContext))
			{
				ret.Add(trackSectionDescription);
			}
		}

		return ret.ToArray();
	}

	public TrackSections.TrackSection generateNextTrackSection(TrackSections.TrackSectionDescription trackSectionDescription, LevelContext levelContext)
	{
		TrackSections.TrackSection section = trackSectionDescription.CreateTrackSection();
		section.initialize(levelContext);
		return section;
	}

	public TrackSections.TrackSection generateNextTrackSection(LevelContext levelContext)
	{
		TrackSections.TrackSectionDescription nextTrackDescription = null;
		if(nextTrackSectionDescriptions.Count > 0)
		{
			nextTrackDescription = nextTrackSectionDescriptions[0];
			nextTrackSectionDescriptions.RemoveAt(0);
		}
		else
		{
			TrackSections.TrackSectionDescription[] validTrackDescriptions = GetValidTrackSectionDescriptions(levelContext);
			// The index from PickRandomWeightEntry is used on validTrackDescriptions directly, so
			// weights[i] must line up with validTrackDescriptions[i].
			float[] weights = new float[validTrackDescriptions.Length];
			for(int i = 0; i < validTrackDescriptions.Length; ++i)
			{
				weights[i] = validTrackDescriptions[i].GetWeightToAppear(levelContext);
			}

			int trackDescriptionIndex = RandomUtils.PickRandomWeightEntry(weights);

			nextTrackDescription = validTrackDescriptions[trackDescriptionIndex];
		}

		return generateNextTrackSection (nextTrackDescription, levelContext);
	}

	public static TrackSections.TrackSectionDescription FindTrackSection(string tag, string theme)
	{
		// Returns the first description, in database order, that carries the tag and whose theme
		// equals theme; returns null if none does.
		foreach(TrackSections.TrackSectionDescription description in trackSectionDescriptions)
		{
			if(description.HasTag(tag) && description.theme == theme)
			{
				return description;
			}
		}

		return null;
	}
}
