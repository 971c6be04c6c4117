/*
 * Copies all six FacilityVO properties from a FacilityListRow into a new object with Create or
 * into a given one with Load. Cost is a list assigned as a single value; nothing here inspects its
 * length or entries.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class FacilityVOFactory {	
		
		// contructor

		public FacilityVOFactory () {}
		
		// methods

		public static FacilityVO Create (FacilityListRow g2URow) {
			FacilityVO facilityVO = new FacilityVO();
			facilityVO.Id =  g2URow._Id;
			facilityVO.Type =  g2URow._Type;
			facilityVO.Level =  g2URow._Level;
			facilityVO.Cost =  g2URow._Cost;
			facilityVO.Capacity =  g2URow._Capacity;
			facilityVO.UpgradeTime =  g2URow._UpgradeTime;
			return facilityVO;
		}	
	
		public static void Load(FacilityVO vo, FacilityListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Type =  g2URow._Type;
			vo.Level =  g2URow._Level;
			vo.Cost =  g2URow._Cost;
			vo.Capacity =  g2URow._Capacity;
			vo.UpgradeTime =  g2URow._UpgradeTime;
		}


	}
}
