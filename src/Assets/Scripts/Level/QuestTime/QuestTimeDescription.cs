using System;

public abstract class QuestTimeDescription : Description
{
	public abstract DateTime GetStartDateTime(DateTime nowDateTime);

	public abstract DateTime? GetUpcomingStartDateTime(DateTime nowDateTime);

	public abstract DateTime GetEndDateTimeFromStartTime(DateTime startTime);

	public DateTime GetEndDateTime(DateTime nowDateTime) {
		return GetEndDateTimeFromStartTime(GetStartDateTime(nowDateTime));
	}

	public TimeFrame GetTimeFrame(DateTime nowDateTime) {
		DateTime startDateTime = GetStartDateTime(nowDateTime);
		return new TimeFrame(startDateTime, GetEndDateTimeFromStartTime(startDateTime));
	}

	public bool IsActive(DateTime nowDateTime) {
		return GetTimeFrame(nowDateTime).IsWithinTimeFrame(nowDateTime);
	}

	public DateTime GetExpireTime(DateTime startTime) {
		return GetEndDateTimeFromStartTime(startTime);
	}

	public bool HasExpired(DateTime startTime, DateTime nowDateTime) {
		return nowDateTime >= GetExpireTime(startTime);
	}
}
