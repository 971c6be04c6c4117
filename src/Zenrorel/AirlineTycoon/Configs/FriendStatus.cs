namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The state of a referral slot. The server sends Pending (its reward can be claimed) or Claimed
	/// for a friend; PlayerModel fills the free slots with Recruiting and NotClaimable.
	/// </summary>
	public enum FriendStatus {
		Pending,
		Claimed,
		Recruiting,
		NotClaimable
	}
}
