/*
 * Tracks the player's current day in a calendar config and the time of the last claim; Id reads
 * through to CalendarVO, which must be set.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerCalendarVO {

		public PlayerCalendarVO(CalendarVO calendarVO, int currentDay, double lastCalendarClaimTime) {
			CalendarVO = calendarVO;
			CurrentDay = currentDay;
			LastCalendarClaimTime = lastCalendarClaimTime;
		}

		public string Id { get { return CalendarVO.Id; } }

		public CalendarVO CalendarVO { get; set; }

		public int CurrentDay { get; set; }

		public double LastCalendarClaimTime { get; set; }
	}
}
