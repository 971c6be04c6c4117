/*
 * Creates or refills an EventVO from an EventListRow, copying all five properties.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class EventVOFactory {	
		
		// contructor

		public EventVOFactory () {}
		
		// methods

		public static EventVO Create (EventListRow g2URow) {
			EventVO eventVO = new EventVO();
			eventVO.Id =  g2URow._Id;
			eventVO.ThemePrefabId =  g2URow._ThemePrefabId;
			eventVO.Description =  g2URow._Description;
			eventVO.Duration =  g2URow._Duration;
			// Casting to EventType keeps any integer from the sheet, even one matching no defined
			// EventType member, so code that switches on Type must allow for that.
			eventVO.Type = (Zenrorel.AirlineTycoon.Configs.EventType)g2URow._Type;
			return eventVO;
		}	
	
		public static void Load(EventVO vo, EventListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.ThemePrefabId =  g2URow._ThemePrefabId;
			vo.Description =  g2URow._Description;
			vo.Duration =  g2URow._Duration;
			vo.Type = (Zenrorel.AirlineTycoon.Configs.EventType)g2URow._Type;
		}


	}
}
