/*
 * Maps an AirplanesListRow onto an AirplaneVO, either into a new object with Create or onto one
 * the caller passes in with Load. Both methods assign the same twelve fields in the same order and
 * must be kept matching; values are taken as they are, with no range or null checks here.
 */
using Google2u;
using System;

	namespace Zenrorel.AirlineTycoon.VO {
	public class AirplaneVOFactory {	
		
		// contructor

		public AirplaneVOFactory () {}
		
		// methods

		public static AirplaneVO Create (AirplanesListRow g2URow) {
			AirplaneVO airplaneVO = new AirplaneVO();
			airplaneVO.Id =  g2URow._Id;
			airplaneVO.Name =  g2URow._Name;
			airplaneVO.Cost =  g2URow._Cost;
			airplaneVO.Range =  g2URow._Range;
			airplaneVO.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			// The row column is _AirplanePrefab while the VO property is Prefab, so this field
			// does not follow the plain name-for-name pattern.
			airplaneVO.Prefab =  g2URow._AirplanePrefab;
			airplaneVO.OrbitalTime =  g2URow._OrbitalTime;
			airplaneVO.RequiredParts =  g2URow._RequiredParts;
			airplaneVO.Capacity =  g2URow._Capacity;
			airplaneVO.SalvagedParts =  g2URow._SalvagedParts;
			airplaneVO.CRAFTTIMElvl =  g2URow._CRAFTTIMElvl;
			airplaneVO.Purchasable =  g2URow._Purchasable;
			return airplaneVO;
		}	
	
		public static void Load(AirplaneVO vo, AirplanesListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Name =  g2URow._Name;
			vo.Cost =  g2URow._Cost;
			vo.Range =  g2URow._Range;
			vo.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			vo.Prefab =  g2URow._AirplanePrefab;
			vo.OrbitalTime =  g2URow._OrbitalTime;
			vo.RequiredParts =  g2URow._RequiredParts;
			vo.Capacity =  g2URow._Capacity;
			vo.SalvagedParts =  g2URow._SalvagedParts;
			vo.CRAFTTIMElvl =  g2URow._CRAFTTIMElvl;
			vo.Purchasable =  g2URow._Purchasable;
		}


	}
}
