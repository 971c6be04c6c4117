// Stand-in for Stan's Assets' Android Native plug-in (GooglePlayManager): Google Play Games; achievements and leaderboard scores are kept in memory, the player has no friends.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionFriendsListLoaded;

	// Null until GooglePlayConnection connected.
	public GooglePlayerTemplate player { get; set; }

	public readonly List<string> friendsList = new List<string>();
	public readonly List<string> UnlockedAchievements = new List<string>();
	public readonly Dictionary<string, int> AchievementSteps = new Dictionary<string, int>();
	// The best score of each leaderboard.
	public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

	public void UnlockAchievementById(string achievementId)
	{
		if (!UnlockedAchievements.Contains(achievementId))
			UnlockedAchievements.Add(achievementId);
	}

	public void IncrementAchievementById(string achievementId, int numSteps)
	{
		int steps;
		AchievementSteps.TryGetValue(achievementId, out steps);
		AchievementSteps[achievementId] = steps + numSteps;
	}

	public void SubmitScoreById(string leaderboardId, long score)
	{
		long best;
		if (!Scores.TryGetValue(leaderboardId, out best) || score > best)
			Scores[leaderboardId] = score;
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("Achievements: " + string.Join(", ", UnlockedAchievements));
	}

	public void ShowLeaderBoardById(string leaderboardId)
	{
		long best;
		Scores.TryGetValue(leaderboardId, out best);
		Debug.Log("Leaderboard " + leaderboardId + ": " + best);
	}

	public void LoadFriends()
	{
		GooglePlayResult result = new GooglePlayResult();
		result.IsSuccess = true;
		if (ActionFriendsListLoaded != null)
			ActionFriendsListLoaded(result);
	}
}
