/*
 * Copies all five CalendarVO properties from a CalendarListRow, either into a new object with
 * Create or onto an existing one with Load. NextCalendarId is copied as a plain string; nothing
 * here checks that it names an existing calendar.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class CalendarVOFactory {	
		
		// contructor

		public CalendarVOFactory () {}
		
		// methods

		public static CalendarVO Create (CalendarListRow g2URow) {
			CalendarVO calendarVO = new CalendarVO();
			calendarVO.Name =  g2URow._Name;
			calendarVO.Description =  g2URow._Description;
			calendarVO.NextCalendarId =  g2URow._NextCalendarId;
			calendarVO.Occurrence =  g2URow._Occurrence;
			calendarVO.Id =  g2URow._Id;
			return calendarVO;
		}	
	
		public static void Load(CalendarVO vo, CalendarListRow g2URow) {
			vo.Name =  g2URow._Name;
			vo.Description =  g2URow._Description;
			vo.NextCalendarId =  g2URow._NextCalendarId;
			vo.Occurrence =  g2URow._Occurrence;
			vo.Id =  g2URow._Id;
		}


	}
}
