/*
 * Holds an ordered list of quest time rules built from the element's child elements, and answers
 * which rule is active, which starts soonest, and whether all of them have ended. Each child
 * element name becomes a concrete rule through QuestTimeXmlToTypeMappings. Active lookups return
 * the first match in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public class QuestTimeGroupDescription : Description
{
	public List<QuestTimeDescription> questTimes = new List<QuestTimeDescription>();

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		foreach (XElement e in element.Elements()) {
			if (e != null) {
				QuestTimeDescription childDescription = QuestTimeXmlToTypeMappings.CreateDescriptionFromXmlName(e.Name.ToString());
				// A null here means the element name has no mapping, so that child is skipped.
				if (childDescription != null) {
					childDescription.InitializeFromXml(e);
					questTimes.Add(childDescription);
				}
			}
		}
	}
	
	public QuestTimeDescription GetActiveQuestTime(DateTime dateTime) {
		foreach (QuestTimeDescription questTime in this.questTimes) {
			if (questTime.IsActive(dateTime)) {
				return questTime;
			}
		}
		return null;
	}

	/// <summary>
	/// Builds each rule's frame for now and returns the first whose [start, end) range contains
	/// now. It returns null when none does, and the two accessors below then return null as well.
	/// </summary>
	public TimeFrame GetActiveTimeFrame(DateTime now) {
		foreach (QuestTimeDescription questTimeDescription in questTimes) {
			TimeFrame timeFrame = questTimeDescription.GetTimeFrame(now);
			if (timeFrame.IsWithinTimeFrame(now)) {
				return timeFrame;
			}
		}
		return null;
	}

	public DateTime? GetActiveStartDateTime(DateTime now) {
		var timeFrame = GetActiveTimeFrame(now);
		if (timeFrame != null) {
			return timeFrame.startDateTime;
		}
		return null;
	}

	public DateTime? GetActiveEndDateTime(DateTime now) {
		var timeFrame = GetActiveTimeFrame(now);
		if (timeFrame != null) {
			return timeFrame.endDateTime;
		}
		return null;
	}
	
	/// <summary>
	/// The strict &lt; keeps the earlier rule on a tie. Rules that return null, such as a specific
	/// time that has already started, are skipped, and the result is null if every rule returns
	/// null.
	/// </summary>
	public QuestTimeDescription GetUpcomingQuestTime(DateTime dateTime) {
		if (questTimes.Count > 0) {
			DateTime closestStartTime = DateTime.MaxValue;
			QuestTimeDescription result = null;
			foreach (QuestTimeDescription questTime in this.questTimes) {
				DateTime? questStartTime = questTime.GetUpcomingStartDateTime(dateTime);

				if (questStartTime != null) {
					DateTime validQuestStartTime = (DateTime)questStartTime;
					if (validQuestStartTime < closestStartTime) {
						closestStartTime = validQuestStartTime;
						result = questTime;
					}
				}
			}
			return result;
		}
		return null;
	}
	
	public DateTime? GetUpcomingStartDateTime(DateTime dateTime) {
		if (questTimes.Count > 0) {
			DateTime? closestStartTime = null;
			foreach (QuestTimeDescription questTime in this.questTimes) {
				DateTime? start = questTime.GetUpcomingStartDateTime(dateTime);
				// A null first start is replaced by the next rule's value, so a leading null does
				// not block later starts.
				if (closestStartTime == null) {
					closestStartTime = start;
				}
				else if (start != null && start.Value < closestStartTime.Value) {
					closestStartTime = start;
				}
			}
			return closestStartTime;
		}
		return null;
	}

	/// <summary>
	/// Returns false as soon as any rule ends after now; with an empty list it returns true.
	/// </summary>
	public bool HasEnded(DateTime dateTimeNow) {
		foreach (QuestTimeDescription questTime in questTimes) {
			if (questTime.GetEndDateTime(dateTimeNow) > dateTimeNow) {
				return false;
			}
		}
		return true;
	}
}
