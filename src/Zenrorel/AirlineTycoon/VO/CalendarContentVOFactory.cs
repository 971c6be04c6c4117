/*
 * Builds or refills a CalendarContentVO from a CalendarContentListRow, copying all five of its
 * properties; Create returns a new object and Load writes into the one supplied.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class CalendarContentVOFactory {	
		
		// contructor

		public CalendarContentVOFactory () {}
		
		// methods

		public static CalendarContentVO Create (CalendarContentListRow g2URow) {
			CalendarContentVO calendarContentVO = new CalendarContentVO();
			calendarContentVO.CalendarId =  g2URow._CalendarId;
			calendarContentVO.Day =  g2URow._Day;
			// The cast to RewardType does not check the number against the enum's defined members,
			// so an unknown value from the sheet passes through unchanged.
			calendarContentVO.RewardType = (Zenrorel.AirlineTycoon.Configs.RewardType)g2URow._RewardType;
			calendarContentVO.RewardId =  g2URow._RewardId;
			calendarContentVO.RewardAmount =  g2URow._RewardAmount;
			return calendarContentVO;
		}	
	
		public static void Load(CalendarContentVO vo, CalendarContentListRow g2URow) {
			vo.CalendarId =  g2URow._CalendarId;
			vo.Day =  g2URow._Day;
			vo.RewardType = (Zenrorel.AirlineTycoon.Configs.RewardType)g2URow._RewardType;
			vo.RewardId =  g2URow._RewardId;
			vo.RewardAmount =  g2URow._RewardAmount;
		}


	}
}
