/*
 * Create makes a CrewVO with its default constructor and sets no fields.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class CrewVOFactory {	
		
		// contructor

		public CrewVOFactory () {}
		
		// methods

		public static CrewVO Create () {
			CrewVO crewVO = new CrewVO();
			
			return crewVO;
		}	


	}
}
