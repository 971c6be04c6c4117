/*
 * Turns an AchievementListRow into an AchievementVO: Create builds a new one and Load overwrites
 * one the caller passes in. Both copy all ten properties name for name, with no checks or defaults
 * here, so a change to one method must be repeated in the other.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class AchievementVOFactory {	
		
		// contructor

		public AchievementVOFactory () {}
		
		// methods

		public static AchievementVO Create (AchievementListRow g2URow) {
			AchievementVO achievementVO = new AchievementVO();
			achievementVO.Id =  g2URow._Id;
			achievementVO.Behaviour =  g2URow._Behaviour;
			achievementVO.Operator =  g2URow._Operator;
			achievementVO.GPlayId =  g2URow._GPlayId;
			achievementVO.iOSId =  g2URow._iOSId;
			achievementVO.Value =  g2URow._Value;
			achievementVO.Name =  g2URow._Name;
			achievementVO.Description =  g2URow._Description;
			achievementVO.SCReward =  g2URow._SCReward;
			achievementVO.HCReward =  g2URow._HCReward;
			return achievementVO;
		}	
	
		/// <summary>
		/// A null row throws on its first read, before vo is changed.
		/// </summary>
		public static void Load(AchievementVO vo, AchievementListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Behaviour =  g2URow._Behaviour;
			vo.Operator =  g2URow._Operator;
			vo.GPlayId =  g2URow._GPlayId;
			vo.iOSId =  g2URow._iOSId;
			vo.Value =  g2URow._Value;
			vo.Name =  g2URow._Name;
			vo.Description =  g2URow._Description;
			vo.SCReward =  g2URow._SCReward;
			vo.HCReward =  g2URow._HCReward;
		}


	}
}
