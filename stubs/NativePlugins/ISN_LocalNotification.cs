// Stand-in for Stan's Assets' iOS Native plug-in (ISN_LocalNotification): a notification to fire at a date.
using System;

public class ISN_LocalNotification
{
	public ISN_LocalNotification(DateTime date, string message, bool useSound)
	{
		Date = date;
		Message = message;
		UseSound = useSound;
	}

	public DateTime Date { get; private set; }
	public string Message { get; private set; }
	public bool UseSound { get; private set; }
}
