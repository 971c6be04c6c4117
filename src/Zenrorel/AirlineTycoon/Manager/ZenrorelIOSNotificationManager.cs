/*
 * Turns each relative delay in seconds into an absolute fire time for the iOS Native notification
 * controller, and cancels through the same controller.
 */
using System;

namespace Zenrorel.AirlineTycoon.Manager {
    public class ZenrorelIOSNotificationManager : INotificationManager {

        public void ScheduleNotification(string title, string message, int delay) {
            // DateTime.Now.AddSeconds uses the device's local clock, so a delay of 259200 fires
            // three days after this call.
            ISN_LocalNotification not = new ISN_LocalNotification(DateTime.Now.AddSeconds(delay), message, false);
            ISN_Singleton<IOSNotificationController>.Instance.ScheduleNotification(not);
        }

        public void CancelAllNotifications() {
            ISN_Singleton<IOSNotificationController>.Instance.CancelAllLocalNotifications();
        }
    }
}
