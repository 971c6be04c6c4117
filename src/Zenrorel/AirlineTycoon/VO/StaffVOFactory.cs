/*
 * Maps a StaffListRow onto a StaffVO, into a new object with Create or an existing one with Load.
 * Both assign the same twelve fields in the same order, with no validation here, so costs, levels
 * and the Available flag arrive as the sheet holds them.
 */
using Google2u;
using System;

	namespace Zenrorel.AirlineTycoon.VO {
	public class StaffVOFactory {	
		
		// contructor

		public StaffVOFactory () {}
		
		// methods

		public static StaffVO Create (StaffListRow g2URow) {
			StaffVO staffVO = new StaffVO();
			staffVO.Id =  g2URow._Id;
			staffVO.Name =  g2URow._Name;
			staffVO.Type =  g2URow._Type;
			staffVO.Cost =  g2URow._Cost;
			staffVO.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			// Source column _StaffPrefab feeds the VO's Prefab property.
			staffVO.Prefab =  g2URow._StaffPrefab;
			staffVO.XPlvl =  g2URow._XPlvl;
			staffVO.QLTYlvl =  g2URow._QLTYlvl;
			staffVO.COSTlvl =  g2URow._COSTlvl;
			staffVO.ENERGYlvl =  g2URow._ENERGYlvl;
			staffVO.Available =  g2URow._Available;
			staffVO.XPBase =  g2URow._XPBase;
			return staffVO;
		}	
	
		public static void Load(StaffVO vo, StaffListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Name =  g2URow._Name;
			vo.Type =  g2URow._Type;
			vo.Cost =  g2URow._Cost;
			vo.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			vo.Prefab =  g2URow._StaffPrefab;
			vo.XPlvl =  g2URow._XPlvl;
			vo.QLTYlvl =  g2URow._QLTYlvl;
			vo.COSTlvl =  g2URow._COSTlvl;
			vo.ENERGYlvl =  g2URow._ENERGYlvl;
			vo.Available =  g2URow._Available;
			vo.XPBase =  g2URow._XPBase;
		}


	}
}
