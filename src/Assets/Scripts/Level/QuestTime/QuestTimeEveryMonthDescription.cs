using System;
using System.Xml.Linq;

public class QuestTimeEveryMonthDescription : QuestTimeDescription
{
	public int day;
	public int hour;
	public int minute;
	public int endDay;
	public int endHour;
	public int endMinute;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		day = Description.ParseIntXmlAttribute(element, "day", 1);
		hour = Description.ParseIntXmlAttribute(element, "hour");
		minute = Description.ParseIntXmlAttribute(element, "minute");
		endDay = Description.ParseIntXmlAttribute(element, "endDay", 1);
		endHour = Description.ParseIntXmlAttribute(element, "endHour");
		endMinute = Description.ParseIntXmlAttribute(element, "endMinute");
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime result = GetStartDateTimeInMonth(nowDateTime.Year, nowDateTime.Month);
		if (result > nowDateTime) {
			DateTime lastMonth = nowDateTime.AddMonths(-1);
			result = GetStartDateTimeInMonth(lastMonth.Year, lastMonth.Month);
		}
		if (nowDateTime < GetEndDateTimeFromStartTime(result)) {
			return result;
		}
		DateTime nextMonth = result.AddMonths(1);
		return GetStartDateTimeInMonth(nextMonth.Year, nextMonth.Month);
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			DateTime nextMonth = startDateTime.AddMonths(1);
			startDateTime = GetStartDateTimeInMonth(nextMonth.Year, nextMonth.Month);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		int minutesToAdd = (endDay - day) * Utils.TimeUtils.MINUTES_IN_DAY + (endHour - hour) * Utils.TimeUtils.MINUTES_IN_HOUR + (endMinute - minute);
		if (minutesToAdd <= 0) {
			startTime = startTime.AddMonths(1);
		}
		return startTime.AddMinutes(minutesToAdd);
	}

	private DateTime GetStartDateTimeInMonth(int year, int month) {
		return new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)), hour, minute, 0);
	}
}
