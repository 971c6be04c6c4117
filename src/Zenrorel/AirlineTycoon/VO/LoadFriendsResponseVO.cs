/*
 * Returns the friend list as one settable IList of FriendVO.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class LoadFriendsResponseVO: IServiceResponseVO {

		public IList<FriendVO> Friends { get; set; }
	}
}
