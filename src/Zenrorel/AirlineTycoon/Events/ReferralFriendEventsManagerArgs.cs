/*
 * Carries the FriendVO for a referral event, with the reference set once in the constructor.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Events
{
	public class ReferralFriendEventsManagerArgs : EventsManagerArgs
	{
		public ReferralFriendEventsManagerArgs(FriendVO friend) {
			Friend = friend;
		}

		public FriendVO Friend { get; private set; }
	}
}
