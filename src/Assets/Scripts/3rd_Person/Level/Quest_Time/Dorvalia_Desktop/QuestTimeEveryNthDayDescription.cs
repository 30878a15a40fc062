using System;
using System.Xml;
using System.Xml.Linq;

public class QuestTimeEveryNthDayDescription : QuestTimeDescription
{
	public int n;
	public DateTime startDateTime;
	public DateTime endDateTime;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		n = Description.ParseIntXmlAttribute(element, "n", 1);
		string startDateTimeString = Description.ParseStringXmlAttribute(element, "startDateTime", null);
		string endDateTimeString = Description.ParseStringXmlAttribute(element, "endDateTime", null);
		if (startDateTimeString == null) {
			startDateTime = DateTime.MinValue;
		}
		else {
			startDateTime = XmlConvert.ToDateTime(startDateTimeString, XmlDateTimeSerializationMode.Unspecified);
		}
		if (endDateTimeString == null) {
			endDateTime = startDateTime.AddDays(n);
		}
		else {
			endDateTime = XmlConvert.ToDateTime(endDateTimeString, XmlDateTimeSerializationMode.Unspecified);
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
