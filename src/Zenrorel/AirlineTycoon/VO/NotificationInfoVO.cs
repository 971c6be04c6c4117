/*
 * Plain holder for a message and an integer time, with no serialization logic.
 */
using UnityEngine;

using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
    public class NotificationInfoVO
    {
        public NotificationInfoVO()
        {

        }

        public string Message { get; set; }
        public int Time { get; set; }
    }
}
