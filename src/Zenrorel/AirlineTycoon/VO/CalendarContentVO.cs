/*
 * Describes one calendar entry: which calendar, which day, and a typed reward with its id and
 * amount.
 */
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.VO {
	public class CalendarContentVO {
		public CalendarContentVO() {}

		public string CalendarId { get; set; }

		public int Day { get; set; }

		public RewardType RewardType { get; set; }

		public int RewardId { get; set; }

		public int RewardAmount { get; set; }
	}
}
