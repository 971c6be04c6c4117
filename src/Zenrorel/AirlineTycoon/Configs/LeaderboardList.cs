namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The ids of the leaderboards of the platform's game service.
	/// </summary>
	public static class LeaderboardList {
		public const string REWARD_LEADERBOARD = "REWARD_LEADERBOARD";
	}
}
