/*
 * Describes a calendar: id, name, description, an occurrence count and the id of the calendar that
 * follows.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class CalendarVO: IIdentifiableItemVO {
		
		public CalendarVO() {}

		public string Name { get; set; }

		public string Description { get; set; }

		public string NextCalendarId { get; set; }

		public int Occurrence { get; set; }

		public string Id { get; set; }
	}
}
