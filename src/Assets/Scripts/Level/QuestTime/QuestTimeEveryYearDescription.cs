/*
 * Describes a quest window that recurs once a year, running from a month, day, hour and minute
 * start to a month, day, hour and minute end, all read from XML attributes. GetStartDateTime finds
 * the window that contains now, or else the next one. It builds this year's start, steps back a
 * year if that start is still ahead, and measures the end with GetEndDateTimeFromStartTime.
 * IsEndTimeInNextYear decides whether the end falls in the following calendar year.
 */
using System;
using System.Xml.Linq;
using UnityEngine;

public class QuestTimeEveryYearDescription : QuestTimeDescription
{
	public int month;
	public int endMonth;
	public int day;
	public int endDay;
	public int hour;
	public int endHour;
	public int minute;
	public int endMinute;
	
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		// month and day default to 1 when their attributes are missing; endHour and endMinute
		// default to 0.
		this.month = Description.ParseIntXmlAttribute(element, "month", 1);
		this.day = Description.ParseIntXmlAttribute(element, "day", 1);
		this.hour = Description.ParseIntXmlAttribute(element, "hour");
		this.minute = Description.ParseIntXmlAttribute(element, "minute");
		this.endMonth = Description.ParseIntXmlAttribute(element, "endMonth", 1);
		this.endDay = Description.ParseIntXmlAttribute(element, "endDay", 1);
		this.endHour = Description.ParseIntXmlAttribute(element, "endHour", 0);
		this.endMinute = Description.ParseIntXmlAttribute(element, "endMinute", 0);
	}
	
	/// <summary>
	/// Example: start Dec 20, end Jan 5, now Jan 2 2021. Dec 20 2021 is still ahead, so the start
	/// steps back to Dec 20 2020. The end then works out to Jan 5 2021, now lies inside the window,
	/// and Dec 20 2020 is returned. A now that falls outside the window yields the following year's
	/// start.
	/// </summary>
	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime result = new DateTime(nowDateTime.Year, this.month, this.day, this.hour, this.minute, 0);
		if (result > nowDateTime) {
			// The current time must be before the beginning of this year, so let's go to last year
			result = result.AddYears(-1);
		}
		DateTime endDateTime = GetEndDateTimeFromStartTime(result);
		if (nowDateTime >= result && nowDateTime < endDateTime) {
			// If we are in the frame, return this year
			return result;
		}
		else { 
			// We are not in the frame, return the frame next year
			return result.AddYears(1);
		}
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		// While a window is active its start lies behind now, so this moves on to next year's
		// window; a start that is already in the future is kept.
		if (startDateTime < nowDateTime) {
			startDateTime = startDateTime.AddYears(1);
		}
		return startDateTime;
	}
	
	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		// Shifts by a year first when needed, then adds the month offset and a signed minute
		// offset. For Dec 20 to Jan 5: add 1 year, then -11 months gives Jan 20, then -15 days
		// gives Jan 5.
		if (IsEndTimeInNextYear()) {
			startTime = startTime.AddYears(1);
		}
		return startTime.AddMonths(endMonth - month).AddMinutes((endDay - day) * Utils.TimeUtils.MINUTES_IN_DAY + (endHour - hour) * Utils.TimeUtils.MINUTES_IN_HOUR +  (endMinute - minute));
	}

	/// <summary>
	/// Compares month, day, hour and minute in that order. An end equal to the start counts as next
	/// year, which gives a full-year window.
	/// </summary>
	private bool IsEndTimeInNextYear() {
		if (endMonth < month) {
			return true;
		}
		else if (endMonth == month) {
			if (endDay < day) {
				return true;
			}
			else if (endDay == day) {
				if (endHour < hour) {
					return true;
					
				}
				else if (endHour == hour && endMinute <= minute) {
					return true;
				}
			}
		}
		return false;
	}
}
