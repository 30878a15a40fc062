using System;

public class QuestTimeAnyTimeDescription : QuestTimeDescription
{
	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		return DateTime.MinValue;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		return DateTime.MaxValue;
	}

	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		return null;
	}
}
