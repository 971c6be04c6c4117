/*
 * Builds or refills a ServiceVO from a ServicesListRow, copying six fields unchecked.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class ServiceVOFactory {	
		
		// contructor

		public ServiceVOFactory () {}
		
		// methods

		public static ServiceVO Create (ServicesListRow g2URow) {
			ServiceVO serviceVO = new ServiceVO();
			serviceVO.Id =  g2URow._Id;
			serviceVO.Type =  g2URow._Type;
			serviceVO.BaseQuality =  g2URow._BaseQuality;
			serviceVO.BaseCost =  g2URow._BaseCost;
			// The row column is _ServicePrefab; it lands in the VO's Prefab property, the only
			// field whose name differs between the two.
			serviceVO.Prefab =  g2URow._ServicePrefab;
			serviceVO.Name =  g2URow._Name;
			return serviceVO;
		}	
	
		public static void Load(ServiceVO vo, ServicesListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Type =  g2URow._Type;
			vo.BaseQuality =  g2URow._BaseQuality;
			vo.BaseCost =  g2URow._BaseCost;
			vo.Prefab =  g2URow._ServicePrefab;
			vo.Name =  g2URow._Name;
		}


	}
}
