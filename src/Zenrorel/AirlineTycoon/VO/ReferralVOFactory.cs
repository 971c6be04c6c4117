/*
 * Creates or refills a ReferralVO from a ReferralListRow; only the id and currency reward are
 * copied, each assigned unchecked.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class ReferralVOFactory {	
		
		// contructor

		public ReferralVOFactory () {}
		
		// methods

		public static ReferralVO Create (ReferralListRow g2URow) {
			ReferralVO referralVO = new ReferralVO();
			referralVO.Id =  g2URow._Id;
			referralVO.CurrencyReward =  g2URow._CurrencyReward;
			return referralVO;
		}	
	
		public static void Load(ReferralVO vo, ReferralListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.CurrencyReward =  g2URow._CurrencyReward;
		}


	}
}
