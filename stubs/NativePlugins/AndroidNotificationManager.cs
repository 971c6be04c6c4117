// Stand-in for Stan's Assets' Android Native plug-in (AndroidNotificationManager): scheduled notifications are kept in a list, nothing fires.
using System;
using System.Collections.Generic;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	public readonly List<LocalNotificationTemplate> Scheduled = new List<LocalNotificationTemplate>();
	private int lastId;

	// Returns the notification's id.
	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		LocalNotificationTemplate notification = new LocalNotificationTemplate();
		notification.Id = ++lastId;
		notification.Title = title;
		notification.Message = message;
		notification.FireDate = DateTime.Now.AddSeconds(seconds);
		Scheduled.Add(notification);
		return notification.Id;
	}

	public void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
	}
}
