namespace Zenrorel.AirlineTycoon.Manager {
  /// <summary>
  /// Local notifications of the device: one shown after a delay in seconds, and cancelling them all.
  /// </summary>
  public interface INotificationManager {
    void ScheduleNotification(string title, string message, int delay);
    void CancelAllNotifications();
  }
}
