/*
 * A referral slot's id and the currency reward that FriendListItem shows for it.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class ReferralVO: IIdentifiableItemVO {

		public ReferralVO() {}

		public string Id { get; set; }

		public IList<int> CurrencyReward { get; set; }
	}
}
