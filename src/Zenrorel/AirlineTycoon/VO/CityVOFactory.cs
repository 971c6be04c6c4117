/*
 * Fills a CityVO from a CityListRow, through Create for a new object or Load for an existing one.
 * The two methods copy the same fourteen fields in the same order with no validation here, so
 * coordinates, levels and ids arrive exactly as the sheet holds them.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class CityVOFactory {	
		
		// contructor

		public CityVOFactory () {}
		
		// methods

		public static CityVO Create (CityListRow g2URow) {
			CityVO cityVO = new CityVO();
			cityVO.Id =  g2URow._Id;
			cityVO.Name =  g2URow._Name;
			cityVO.Latitude =  g2URow._Latitude;
			cityVO.Longitude =  g2URow._Longitude;
			// The source column is _CityPrefab, not _Prefab; it is the one field whose name
			// differs between row and VO.
			cityVO.Prefab =  g2URow._CityPrefab;
			cityVO.FlagIndex =  g2URow._FlagIndex;
			cityVO.DemandQuest =  g2URow._DemandQuest;
			cityVO.PartsId =  g2URow._PartsId;
			cityVO.Region =  g2URow._Region;
			cityVO.POPlvl =  g2URow._POPlvl;
			cityVO.COSTlvl =  g2URow._COSTlvl;
			cityVO.TIMElvl =  g2URow._TIMElvl;
			cityVO.TERMlvl =  g2URow._TERMlvl;
			cityVO.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			return cityVO;
		}	
	
		public static void Load(CityVO vo, CityListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Name =  g2URow._Name;
			vo.Latitude =  g2URow._Latitude;
			vo.Longitude =  g2URow._Longitude;
			vo.Prefab =  g2URow._CityPrefab;
			vo.FlagIndex =  g2URow._FlagIndex;
			vo.DemandQuest =  g2URow._DemandQuest;
			vo.PartsId =  g2URow._PartsId;
			vo.Region =  g2URow._Region;
			vo.POPlvl =  g2URow._POPlvl;
			vo.COSTlvl =  g2URow._COSTlvl;
			vo.TIMElvl =  g2URow._TIMElvl;
			vo.TERMlvl =  g2URow._TERMlvl;
			vo.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
		}


	}
}
