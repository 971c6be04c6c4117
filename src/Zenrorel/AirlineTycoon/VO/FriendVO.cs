/*
 * Holds what the game knows about a friend: picture texture, referral, ids, name, platform, last
 * connection time and a FriendStatus, all settable.
 */
using Zenrorel.AirlineTycoon.Configs;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {
	public class FriendVO: IIdentifiableItemVO {

		public Texture2D Picture { get; set; }

        public ReferralVO Referral {get; set;}

        public string Id {get; set;}
		public string Name { get; set; }
		public RuntimePlatform OS { get; set; }
        public string SocialId {get; set; }
        public int LastConnectionTime { get; set; }
        public FriendStatus Status { get; set; }
	}
}
