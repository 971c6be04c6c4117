/*
 * Copies an AdRewardListRow's id and two bracket lists into a new AdRewardVO via Create, or into
 * an existing one via Load; neither method checks the values it assigns.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class AdRewardVOFactory {	
		
		// contructor

		public AdRewardVOFactory () {}
		
		// methods

		public static AdRewardVO Create (AdRewardListRow g2URow) {
			AdRewardVO adRewardVO = new AdRewardVO();
			adRewardVO.Id =  g2URow._Id;
			adRewardVO.SCBracket =  g2URow._SCBracket;
			adRewardVO.HCBracket =  g2URow._HCBracket;
			return adRewardVO;
		}	
	
		public static void Load(AdRewardVO vo, AdRewardListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.SCBracket =  g2URow._SCBracket;
			vo.HCBracket =  g2URow._HCBracket;
		}


	}
}
