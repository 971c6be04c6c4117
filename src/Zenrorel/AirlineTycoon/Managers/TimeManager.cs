/*
 * Runs a one-second clock from Zenject's fixed tick and fires callbacks stored under string ids
 * once their due time is reached. FixedTick subtracts the fixed timestep from a cooldown. Each
 * time the cooldown drops below zero, SecondElapsed is raised and all due tasks run. Due times are
 * absolute UTC seconds from Zendenor.DateTime, so a task fires on the first one-second check at or
 * after its due time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Managers
{
    /// <summary>
    /// Holds one pending task, with Time as the absolute UTC second it falls due. Setters are
    /// private, so a task is replaced rather than edited.
    /// </summary>
    public class ScheduledTask
    {
        public ScheduledTask(string id, double time, object data, Action<object> callback)
        {
            this.Id = id;
            this.Time = time;
            this.Data = data;
            this.Callback = callback;
        }

        public string Id
        {
            get;
            private set;
        }

        public double Time
        {
            get;
            private set;
        }

        public object Data
        {
            get;
            private set;
        }

        public Action<object> Callback
        {
            get;
            private set;
        }
    }

    public class TimeManager : IFixedTickable
    {
        /// <summary>
        /// Raised once per elapsed second, before that second's due tasks run.
        /// </summary>
        public Action SecondElapsed;

        private IDictionary<string, ScheduledTask> scheduledTasks;
        private float secondCooldown = 1f;

        public TimeManager() : base()
        {
            this.scheduledTasks = new Dictionary<string, ScheduledTask>();
        }

        /// <summary>
        /// A zero or negative delay runs the callback at once and stores nothing. A positive delay
        /// stores a task due at now plus time; for example, 30 at UTC second 1000 is due at 1030.
        /// An id that is already scheduled is rescheduled instead, and an error is logged.
        /// </summary>
        public void ScheduleTask(string id, int time, object data, Action<object> callback)
        {
            if (!this.scheduledTasks.ContainsKey(id))
            {
                if (time > 0)
                {
                    this.scheduledTasks.Add(id, new ScheduledTask(id, Zendenor.DateTime.GetUTCTimeInSeconds() + time, data, callback));
                }
                else
                {
                    callback(data);
                }
            }
            else
            {
                this.UpdateScheduledTask(id, time, data, callback);
                Debug.LogError("This task id already scheduled");
            }
        }

        public bool IsScheduled(string id)
        {
            return scheduledTasks.ContainsKey(id);
        }

        /// <summary>
        /// The new due time counts from now, not from the old due time. Unknown ids go to
        /// ScheduleTask, which only calls back here for known ids, so the two methods cannot loop.
        /// A zero or negative time on a known id still stores a task, and that task runs on the
        /// next check.
        /// </summary>
        public void UpdateScheduledTask(string id, int time, object data, Action<object> callback)
        {
            if (IsScheduled(id))
            {
                scheduledTasks[id] = new ScheduledTask(id, Zendenor.DateTime.GetUTCTimeInSeconds() + time, data, callback);
            }
            else
            {
                ScheduleTask(id, time, data, callback);
                Debug.LogError("This task is not scheduled");
            }
        }

        public void RemoveScheduledTask(string id)
        {
            this.scheduledTasks.Remove(id);
        }

        private void OnSecondElapsed()
        {
            this.SecondElapsed?.Invoke();
            this.UpdateTasks();
        }

        public void FixedTick()
        {
            // Carrying the overshoot keeps the seconds aligned: a cooldown of 0.01 minus a step of
            // 0.02 gives -0.01, which is reset to 0.99. At most one second is raised per tick.
            secondCooldown -= Time.fixedDeltaTime;

            if (secondCooldown < 0)
            {
                secondCooldown = 1f + secondCooldown;
                this.OnSecondElapsed();
            }
        }

        private void UpdateTasks()
        {
            // Due keys are collected first and removed afterwards, because a Dictionary cannot be
            // modified while it is being enumerated.
            IList<string> keysToClear = new List<string>();
            foreach (KeyValuePair<string, ScheduledTask> item in scheduledTasks)
            {
                /// check elapsed tasks
                if (item.Value.Time <= Zendenor.DateTime.GetUTCTimeInSeconds())
                {
                    keysToClear.Add(item.Key);
                }
            }

            /// iterate over the found tasks
            int count = keysToClear.Count;
            for (int i = 0; i < count; i++)
            {
                // Each task is removed before its callback runs, so the callback can schedule the
                // same id again without hitting the duplicate branch.
                ScheduledTask task = scheduledTasks[keysToClear[i]];
                scheduledTasks.Remove(keysToClear[i]);
                task.Callback(task.Data);
            }


        }



    }
}
