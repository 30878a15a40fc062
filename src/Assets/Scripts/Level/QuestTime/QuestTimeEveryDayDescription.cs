using System;
using System.Xml.Linq;

public class QuestTimeEveryDayDescription : QuestTimeDescription
{
	public int hour;
	public int minute;
	public int endHour;
	public int endMinute;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		hour = Description.ParseIntXmlAttribute(element, "hour");
		minute = Description.ParseIntXmlAttribute(element, "minute");
		endHour = Description.ParseIntXmlAttribute(element, "endHour");
		endMinute = Description.ParseIntXmlAttribute(element, "endMinute");
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime result = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, hour, minute, 0);
		if (result > nowDateTime) {
			result = result.AddDays(-1);
		}
		if (nowDateTime < GetEndDateTimeFromStartTime(result)) {
			return result;
		}
		return result.AddDays(1);
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			startDateTime = startDateTime.AddDays(1);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		int minutesToAdd = (endHour - hour) * Utils.TimeUtils.MINUTES_IN_HOUR + (endMinute - minute);
		if (minutesToAdd <= 0) {
			minutesToAdd += Utils.TimeUtils.MINUTES_IN_DAY;
		}
		return startTime.AddMinutes(minutesToAdd);
	}
}
