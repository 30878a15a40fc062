/*
 * Schedules a notification for a challenge's next start. It finds the challenge by id and asks its
 * time group for the upcoming start after the managed current time. It can move that time to a
 * fixed hour on the same day, then passes the delay in seconds to the base Schedule overload. A
 * missing description or time group, or a start before now, cancels scheduling.
 */
using UnityEngine;
using System;
using System.Xml.Linq;

public class ChallengeReadyNotificationDescription : NotificationDescription
{
	private int challengeId;
	private int hourOverride;
	
	public ChallengeReadyNotificationDescription()
	{
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		challengeId = Description.ParseIntXmlAttribute(element, "challengeId", 0);
		// A value of -1 means no hour override; 0 or above replaces the time of day with that
		// hour.
		hourOverride = Description.ParseIntXmlAttribute(element, "hour", -1);
	}
	
	public override void Schedule()
	{
		ChallengeDescription challengeDescription = ChallengeManager.instance.FindChallengeItem(challengeId).challengeDescription;
		if (challengeDescription == null)
		{
			return;
		}
		
		QuestTimeGroupDescription timeGroup = challengeDescription.timeGroup;
		if (timeGroup == null)
		{
			return;
		}
		
		DateTime now = DateTimeManager.instance.Now;
		DateTime? upcomingStartDateTime = timeGroup.GetUpcomingStartDateTime(now);
		if (upcomingStartDateTime == null)
		{
			return;
		}
		
		DateTime nextDaily = upcomingStartDateTime.Value;
		if (nextDaily.CompareTo(now) < 0)
		{
			return;
		}
		
		DateTime notificationTime;
		if (hourOverride >= 0)
		{
			notificationTime = new DateTime(nextDaily.Year, nextDaily.Month, nextDaily.Day, hourOverride, 0, 0);
		}
		else
		{
			notificationTime = nextDaily;
		}
		
		float secondsFromNow = (float)notificationTime.Subtract(now).TotalSeconds;
		Schedule(secondsFromNow, Utils.LocalizationUtils.Get(textId));
	}
}
