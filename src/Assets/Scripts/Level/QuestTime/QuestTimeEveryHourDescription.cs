using System;
using System.Xml.Linq;

public class QuestTimeEveryHourDescription : QuestTimeDescription
{
	public int minute;
	public int endMinute;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		minute = Description.ParseIntXmlAttribute(element, "minute");
		endMinute = Description.ParseIntXmlAttribute(element, "endMinute");
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		DateTime result = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, nowDateTime.Hour, minute, 0);
		if (result > nowDateTime) {
			result = result.AddHours(-1);
		}
		if (nowDateTime < GetEndDateTimeFromStartTime(result)) {
			return result;
		}
		return result.AddHours(1);
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		if (startDateTime < nowDateTime) {
			startDateTime = startDateTime.AddHours(1);
		}
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		int minutesToAdd = endMinute - minute;
		if (minutesToAdd <= 0) {
			minutesToAdd += Utils.TimeUtils.MINUTES_IN_HOUR;
		}
		return startTime.AddMinutes(minutesToAdd);
	}
}
