/*
 * Holds the world events as a singleton table, built once through the nested holder's static
 * field. The constructor's comment gives what Type and Duration mean.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class EventList : IGoogle2uDB
	{
		public static EventList Instance
		{
			get { return NestedEventList.instance; }
		}

		public List<EventListRow> Rows = new List<EventListRow>();

		private class NestedEventList
		{
			internal static readonly EventList instance = new EventList();
		}

		private EventList()
		{
			// Type 1 positive (quest destinations), 2 negative (closures, for Duration seconds).
			// ID, Id, ThemePrefabId, Description, Duration, Type
			Rows.Add(new EventListRow("S1", "1", "0", "ATM_GENERAL_EVENT_1", "120", "1"));
			Rows.Add(new EventListRow("S2", "2", "1", "ATM_GENERAL_EVENT_2", "120", "1"));
			Rows.Add(new EventListRow("S3", "3", "2", "ATM_GENERAL_EVENT_3", "120", "1"));
			// Events 4 and 5 share ThemePrefabId 3, so one theme id can serve several events.
			// Event 4 is the only one with a 90-second Duration.
			Rows.Add(new EventListRow("S4", "4", "3", "ATM_GENERAL_EVENT_4", "90", "2"));
			Rows.Add(new EventListRow("S5", "5", "3", "ATM_GENERAL_EVENT_5", "120", "2"));
		}
	}
}
