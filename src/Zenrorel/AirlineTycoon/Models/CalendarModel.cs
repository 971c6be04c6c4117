/*
 * Stores calendars through the base model and also keeps a separate list of day entries for each
 * calendar id. AddCalendarContent fills these lists, and the day lookups read from them. Entries
 * stay in insertion order and are not deduplicated.
 */
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class CalendarModel : DataModel<CalendarVO>
    {
        private IDictionary<string, IList<CalendarContentVO>> calendarContents;


        public CalendarModel() : base()
        {
            this.calendarContents = new Dictionary<string, IList<CalendarContentVO>>();
        }



        /// <summary>
        /// Creates the list when the first entry for a calendar id arrives, then appends the entry.
        /// </summary>
        public void AddCalendarContent(CalendarContentVO calendarContent)
        {
            IList<CalendarContentVO> list;
            if (!this.calendarContents.TryGetValue(calendarContent.CalendarId, out list))
            {
                this.calendarContents.Add(calendarContent.CalendarId, new List<CalendarContentVO>());
            }

            this.calendarContents[calendarContent.CalendarId].Add(calendarContent);
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by the caller change the model. Returns
        /// null for an unknown id.
        /// </summary>
        public IList<CalendarContentVO> GetCalendarContent(string calendarId)
        {
            if (this.calendarContents.ContainsKey(calendarId))
            {
                return this.calendarContents[calendarId];
            }
            return null;
        }

        /// <summary>
        /// Days start at 1, so zero or negative days return null without a search. If two entries
        /// share a day number, the first one added is returned.
        /// </summary>
        public CalendarContentVO GetCalendarDay(string calendarId, int day)
        {
            if (day <= 0)
            {
                return null;
            }

            if (this.calendarContents.ContainsKey(calendarId))
            {
                IList<CalendarContentVO> list = this.calendarContents[calendarId];
                int count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    if (list[i].Day == day)
                    {
                        return list[i];
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Returns 0 for an unknown calendar or one with no positive days; for example, days 1, 5
        /// and 3 give 5.
        /// </summary>
        public int ComputeMaxDay(string calendarId)
        {
            int maxDay = 0;
            if (this.calendarContents.ContainsKey(calendarId))
            {
                IList<CalendarContentVO> list = this.calendarContents[calendarId];
                int count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    if(list[i].Day > maxDay)
                    {
                        maxDay = list[i].Day;
                    }
                }
            }
            return maxDay;

        }
    }
}
