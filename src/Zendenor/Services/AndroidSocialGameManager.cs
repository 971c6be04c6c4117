/*
 * Adapts the plug-in's Google Play Games calls to ISocialGameManager and turns its static events
 * into one-shot callbacks. Login and LoadFriends each store the caller's callback in a field,
 * subscribe a private handler to the plug-in event, and then start the request. The handler
 * unsubscribes itself before it answers, so each request answers once. The name, the id and the
 * friend list are read from the plug-in's shared GooglePlayManager instance.
 */
using System;
using System.Collections.Generic;

namespace Zendenor.Services
{
	/// <summary>
	/// Google Play Games through the Android Native plug-in: sign-in, the player's name and id, the
	/// friends, achievements and the leaderboards. The achievement calls answer at once.
	/// </summary>
	public class AndroidSocialGameManager : ISocialGameManager
	{
		private Action<SocialResult> loginCallback;
		private Action<IList<SocialFriend>> friendsCallback;

		public AndroidSocialGameManager()
		{
			Friends = new List<SocialFriend>();
		}

		public string UserName
		{
			// Null while the plug-in holds no player object; UserId follows the same rule.
			get { return GooglePlayManager.Instance.player != null ? GooglePlayManager.Instance.player.name : null; }
		}

		public string UserId
		{
			get { return GooglePlayManager.Instance.player != null ? GooglePlayManager.Instance.player.playerId : null; }
		}

		public IList<SocialFriend> Friends { get; private set; }

		public void Login(Action<SocialResult> callback)
		{
			loginCallback = callback;
			// Subscribing before Connect means a result raised during Connect still reaches the
			// handler.
			GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;
			GooglePlayConnection.Instance.Connect();
		}

		private void OnConnectionResult(GooglePlayConnectionResult result)
		{
			GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;
			if (loginCallback != null)
			{
				loginCallback(new SocialResult(result.IsSuccess));
			}
		}

		public void LoadFriends(Action<IList<SocialFriend>> callback)
		{
			friendsCallback = callback;
			GooglePlayManager.ActionFriendsListLoaded += OnFriendsLoaded;
			GooglePlayManager.Instance.LoadFriends();
		}

		private void OnFriendsLoaded(GooglePlayResult result)
		{
			GooglePlayManager.ActionFriendsListLoaded -= OnFriendsLoaded;
			if (result.IsSuccess)
			{
				// The list is replaced only on success. On failure the callback gets the previous
				// list, which is empty until a load first succeeds. Each friend gets only its Id.
				Friends = new List<SocialFriend>();
				foreach (string id in GooglePlayManager.Instance.friendsList)
				{
					Friends.Add(new SocialFriend { Id = id });
				}
			}
			if (friendsCallback != null)
			{
				friendsCallback(Friends);
			}
		}

		public void ReportAchievementProgress(string achievementId, int increment, Action<bool> callback)
		{
			GooglePlayManager.Instance.IncrementAchievementById(achievementId, increment);
			if (callback != null)
			{
				// Answers true as soon as the request is handed to the plug-in, whatever the
				// service later does with it; UnlockAchievement does the same.
				callback(true);
			}
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			GooglePlayManager.Instance.UnlockAchievementById(achievementId);
			if (callback != null)
			{
				callback(true);
			}
		}

		public void ShowAchievementsUI()
		{
			GooglePlayManager.Instance.ShowAchievementsUI();
		}

		public void ShowLeaderboard(string leaderboardId)
		{
			GooglePlayManager.Instance.ShowLeaderBoardById(leaderboardId);
		}

		public void SubmitScore(string leaderboardId, int score)
		{
			GooglePlayManager.Instance.SubmitScoreById(leaderboardId, score);
		}
	}
}
