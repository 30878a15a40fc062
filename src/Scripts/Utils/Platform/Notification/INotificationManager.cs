using System;

public interface INotificationManager
{
	void ScheduleNotification(DateTime when, string message);
	void CancelAllScheduledNotifications();
	void ClearAllReceivedNotifications();
	string GetNotificationsEnabled();
	void ResetBadgeCounter();
}
