/*
 * Sets the contract that a platform's game service implements: sign-in, friend loading and
 * achievement reports answer through callbacks rather than return values, while the show and
 * submit calls return nothing.
 */
using System;
using System.Collections.Generic;

namespace Zendenor.Services
{
	/// <summary>
	/// The platform's game service: sign-in, the player's friends, achievements and leaderboards.
	/// </summary>
	public interface ISocialGameManager
	{
		string UserName { get; }
		string UserId { get; }
		IList<SocialFriend> Friends { get; }

		void Login(Action<SocialResult> callback);
		void LoadFriends(Action<IList<SocialFriend>> callback);
		void ReportAchievementProgress(string achievementId, int increment, Action<bool> callback);
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboard(string leaderboardId);
		void SubmitScore(string leaderboardId, int score);
	}
}
