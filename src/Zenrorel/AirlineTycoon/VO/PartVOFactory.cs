/*
 * Creates or refills a PartVO from a PartListRow by copying its id, description and category, with
 * no checks on any of them.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class PartVOFactory {	
		
		// contructor

		public PartVOFactory () {}
		
		// methods

		public static PartVO Create (PartListRow g2URow) {
			PartVO partVO = new PartVO();
			partVO.Id =  g2URow._Id;
			partVO.Description =  g2URow._Description;
			partVO.Category =  g2URow._Category;
			return partVO;
		}	
	
		public static void Load(PartVO vo, PartListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Description =  g2URow._Description;
			vo.Category =  g2URow._Category;
		}


	}
}
