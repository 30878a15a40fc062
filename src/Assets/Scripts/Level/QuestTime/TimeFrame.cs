/*
 * Holds a start and an end as a half-open range: the start instant is inside it and the end
 * instant is not.
 */
using System;

public class TimeFrame
{
	public DateTime startDateTime;
	public DateTime endDateTime;
	public TimeFrame(DateTime startDateTime, DateTime endDateTime) {
		this.startDateTime = startDateTime;
		this.endDateTime = endDateTime;
	}

	/// <summary>
	/// Returns 0 once the end has been reached.
	/// </summary>
	public float GetSecondsLeft(DateTime now) {
		if (endDateTime > now) {
			return Convert.ToSingle((endDateTime - now).TotalSeconds);
		}
		return 0;
	}

	public float GetDurationMinutes() {
		return Convert.ToSingle((endDateTime - startDateTime).TotalMinutes);
	}

	public bool IsWithinTimeFrame(DateTime dateTime) {
		return dateTime >= startDateTime && dateTime < endDateTime;
	}
}
