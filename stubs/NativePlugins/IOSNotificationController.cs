// Stand-in for Stan's Assets' iOS Native plug-in (IOSNotificationController): scheduled notifications are kept in a list, nothing fires.
using System.Collections.Generic;

public class IOSNotificationController : ISN_Singleton<IOSNotificationController>
{
	public readonly List<ISN_LocalNotification> Scheduled = new List<ISN_LocalNotification>();

	public void ScheduleNotification(ISN_LocalNotification notification)
	{
		Scheduled.Add(notification);
	}

	public void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
	}
}
