/*
 * Passes notification requests straight to the Android Native AndroidNotificationManager
 * singleton, with title, message and delay handed over unchanged.
 */
namespace Zenrorel.AirlineTycoon.Manager {
  public class ZenrorelAndroidNotificationManager : INotificationManager {

    public void ScheduleNotification(string title, string message, int delay) {
      SA_Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(title, message, delay);
    }

    public void CancelAllNotifications() {
      SA_Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
    }

  }
}
