// Stand-in for Stan's Assets' Android Native plug-in (LocalNotificationTemplate): a scheduled notification.
using System;

public class LocalNotificationTemplate
{
	public int Id { get; set; }
	public string Title { get; set; }
	public string Message { get; set; }
	public DateTime FireDate { get; set; }
}
