/*
 * Holds the daily rewards of each calendar as a singleton table, built once through the nested
 * holder's static field. Rows are grouped by CalendarId and numbered by Day, and the constructor's
 * comment gives the meaning of RewardType. RewardId is 0 on the currency rows.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class CalendarContentList : IGoogle2uDB
	{
		public static CalendarContentList Instance
		{
			get { return NestedCalendarContentList.instance; }
		}

		public List<CalendarContentListRow> Rows = new List<CalendarContentListRow>();

		private class NestedCalendarContentList
		{
			internal static readonly CalendarContentList instance = new CalendarContentList();
		}

		private CalendarContentList()
		{
			// RewardType 1 soft currency, 2 hard currency, 3 item, 4 part, 5 airplane.
			// ID, CalendarId, Day, RewardType, RewardId, RewardAmount
			Rows.Add(new CalendarContentListRow("S1", "1", "1", "1", "0", "200"));
			// Calendar 1 runs five days with one reward of each type, 1 to 5 in order. Its day 5
			// gives airplane 4, matching the airplane table's note that airplane 4 only comes from
			// the calendar.
			Rows.Add(new CalendarContentListRow("S2", "1", "2", "2", "0", "3"));
			Rows.Add(new CalendarContentListRow("S3", "1", "3", "3", "1", "1"));
			Rows.Add(new CalendarContentListRow("S4", "1", "4", "4", "3", "1"));
			Rows.Add(new CalendarContentListRow("S5", "1", "5", "5", "4", "1"));
			// Calendar 2 runs four days and gives no airplane.
			Rows.Add(new CalendarContentListRow("S6", "2", "1", "1", "0", "100"));
			Rows.Add(new CalendarContentListRow("S7", "2", "2", "3", "2", "1"));
			Rows.Add(new CalendarContentListRow("S8", "2", "3", "4", "1", "1"));
			Rows.Add(new CalendarContentListRow("S9", "2", "4", "2", "0", "2"));
		}
	}
}
