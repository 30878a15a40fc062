using System;
using System.Xml.Linq;

public class QuestTimeEveryNthDayDescription : QuestTimeSpecificTimeDescription
{
	public int n;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		n = Description.ParseIntXmlAttribute(element, "n", 1);
		if (element.Attribute("endDateTime") == null) {
			endDateTime = startDateTime.AddDays(n);
		}
	}

	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		if (nowDateTime < startDateTime) {
			return startDateTime;
		}
		long periodTicks = TimeSpan.TicksPerDay * n;
		DateTime result = startDateTime.AddTicks((nowDateTime - startDateTime).Ticks / periodTicks * periodTicks);
		if (nowDateTime < GetEndDateTimeFromStartTime(result)) {
			return result;
		}
		return result.AddDays(n);
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		DateTime result = GetStartDateTime(nowDateTime);
		if (result < nowDateTime) {
			result = result.AddDays(n);
		}
		return result;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		return startTime + (endDateTime - startDateTime);
	}
}
