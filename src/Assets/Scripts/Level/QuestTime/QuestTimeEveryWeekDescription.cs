using System;
using System.Xml.Linq;
using UnityEngine;
using Utils;

public class QuestTimeEveryWeekDescription : QuestTimeDescription
{
	public int weekDay;
	public int hour;
	public int minute;
	public int endWeekDay;
	public int endHour;
	public int endMinute;
	
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		
		weekDay = Description.ParseIntXmlAttribute(element, "weekDay");
		hour = Description.ParseIntXmlAttribute(element, "hour");
		minute = Description.ParseIntXmlAttribute(element, "minute");
		endWeekDay = Description.ParseIntXmlAttribute(element, "endWeekDay");
		endHour = Description.ParseIntXmlAttribute(element, "endHour");
		endMinute = Description.ParseIntXmlAttribute(element, "endMinute");
	}
	
	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime result = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, hour, minute, 0);
		int daysToAdd = weekDay - (int)result.DayOfWeek;
		result = result.AddDays(daysToAdd);
		if (result > nowDateTime) {
			// This week's start is still ahead, so take last week's start
			result = result.AddDays(-7);
		}
		DateTime endDateTime = GetEndDateTimeFromStartTime(result);
		if (nowDateTime >= result && nowDateTime < endDateTime) {
			// We are in the frame, return this date time
			return result;
		}
		else {
			// We are not in the frame, return the frame next week
			return result.AddDays(7);
		}
	}
	
	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			startDateTime = startDateTime.AddDays(7);
		}
		return startDateTime;
	}
	
	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		int dayMinutesToAdd = 0;
		if (IsEndTimeInNextWeek()) {
			dayMinutesToAdd = (this.endWeekDay + 7 - this.weekDay) * TimeUtils.MINUTES_IN_DAY;
		}
		else {
			dayMinutesToAdd = (this.endWeekDay - this.weekDay) * TimeUtils.MINUTES_IN_DAY;
		}
		float timeMinutesToAdd = ((this.endHour - this.hour) * TimeUtils.MINUTES_IN_HOUR + (this.endMinute - this.minute));
		return startTime.AddMinutes(dayMinutesToAdd + timeMinutesToAdd);
	}
	
	private bool IsEndTimeInNextWeek() {
		if (this.endWeekDay < this.weekDay) {
			return true;
		}
		else if (this.endWeekDay == this.weekDay) {
			if (this.endHour < this.hour) {
				return true;
			}
			else if (this.endHour == this.hour && this.endMinute <= this.minute) {
				return true;
			}
		}
		return false;
	}

	public int GetWeekInYear(DateTime dateTime) {
		DateTime firstOfYear = GetFirstWeekDayOfYear(dateTime);
		TimeSpan diff = dateTime - firstOfYear;
		float days = (float)diff.TotalDays;
		return Mathf.FloorToInt(days / 7.0f);
	}

	/// <summary>
	/// Gets the first weekday of year which this type of week starts
	/// </summary>
	private DateTime GetFirstWeekDayOfYear(DateTime dateTime) {
		DateTime firstOfYear = new DateTime(dateTime.Year, 1, 1);
		int daysToAdd = weekDay - (int)firstOfYear.DayOfWeek;
		if (daysToAdd > 0) {
			// when january 1 is after this type of week in the week
			// eg. if this is monday, and january 1 is a friday, the days to add to 
			// january 1 will be 3 to get to monday, but we want to go back in time to find
			// the monday
			daysToAdd -= 7;
		}
		return firstOfYear.AddDays(daysToAdd).AddHours(hour).AddMinutes(minute);
	}
}
