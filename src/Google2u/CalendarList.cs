/*
 * Holds the calendar definitions as a singleton table, one row per calendar, with text keys for
 * the name and description.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class CalendarList : IGoogle2uDB
	{
		public static CalendarList Instance
		{
			get { return NestedCalendarList.instance; }
		}

		public List<CalendarListRow> Rows = new List<CalendarListRow>();

		private class NestedCalendarList
		{
			internal static readonly CalendarList instance = new CalendarList();
		}

		private CalendarList()
		{
			// ID, Id, Name, Description, NextCalendarId, Occurrence
			Rows.Add(new CalendarListRow("S1", "1", "ATM_GENERAL_CALENDAR_1", "ATM_GENERAL_CALENDAR_DESC_1", "2", "1"));
			// NextCalendarId links calendars: 1 leads to 2, and 2 leads to itself, so following
			// the chain ends repeating calendar 2.
			Rows.Add(new CalendarListRow("S2", "2", "ATM_GENERAL_CALENDAR_2", "ATM_GENERAL_CALENDAR_DESC_2", "2", "0"));
		}
	}
}
