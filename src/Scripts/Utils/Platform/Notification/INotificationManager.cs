using System;

public interface INotificationManager
{
    void ScheduleNotification(DateTime when, string message);
    void CancelAllScheduledNotifications();
    void ClearAllReceivedNotifications();
    void ResetBadgeCounter();
}
