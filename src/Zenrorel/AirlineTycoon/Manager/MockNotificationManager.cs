/*
 * Implements INotificationManager by writing to the Unity log only; nothing is scheduled or
 * cancelled.
 */
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Manager {
  public class MockNotificationManager : INotificationManager {
    public void ScheduleNotification(string title, string message, int delay) {
      Debug.Log(message +" "+ delay);
    }

    public void CancelAllNotifications() {
      Debug.Log("!!!!! CancelAllNotifications !!!!!");
    }

  }
}
