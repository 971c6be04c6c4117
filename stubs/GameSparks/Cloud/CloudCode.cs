// Stand-in for the game's server (no GameSparks SDK type): answers each request GS sends from the store (CloudStore), as the server's cloud code did.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace GameSparks.Cloud
{
	public static class CloudCode
	{
		// Message keys of the error answers (the game shows them localized).
		public const string UnknownPlayer = "SERVER_UNKNOWN_PLAYER";
		public const string UnknownCode = "SERVER_UNKNOWN_CODE";
		public const string UnknownEvent = "SERVER_UNKNOWN_EVENT";
		public const string AlreadyFriends = "SERVER_ALREADY_FRIENDS";
		public const string InvalidReceipt = "SERVER_INVALID_RECEIPT";
		// The game's own "You've already claimed this reward".
		public const string AlreadyClaimed = "ATM_ALERT_NEGATIVE_22";

		// FriendStatus values as the game's enum numbers them (Pending, Claimed, ...).
		private const int StatusPending = 0;
		private const int StatusClaimed = 1;

		// The answer to a request ("@class" and its fields), for the client holding authToken (null before any authentication).
		public static Dictionary<string, object> Answer(IDictionary<string, object> request, string authToken)
		{
			Dictionary<string, PlayerRecord> players = CloudStore.LoadPlayers();
			string requestClass = (string)request["@class"];
			if (requestClass == ".DeviceAuthenticationRequest")
				return Authenticate(players, (string)request["deviceId"]);
			if (requestClass == ".GooglePlayBuyGoodsRequest")
				return Error(InvalidReceipt);

			PlayerRecord player = Find(players, authToken);
			if (player == null)
				return Error(UnknownPlayer);
			player.LastConnectionTime = Now();
			Dictionary<string, object> scriptData = new Dictionary<string, object>();
			string error = LogEvent(players, player, request, scriptData);
			if (error != null)
				return Error(error);
			CloudStore.SavePlayers(players);
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["scriptData"] = scriptData;
			return answer;
		}

		// The device's player, registered on its first authentication.
		private static Dictionary<string, object> Authenticate(Dictionary<string, PlayerRecord> players, string deviceId)
		{
			PlayerRecord player;
			bool newPlayer = !players.TryGetValue(deviceId, out player);
			if (newPlayer)
			{
				player = new PlayerRecord();
				player.Id = Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(deviceId))).Substring(0, 8);
				players[deviceId] = player;
			}
			player.LastConnectionTime = Now();
			CloudStore.SavePlayers(players);

			Dictionary<string, object> scriptData = new Dictionary<string, object>();
			scriptData["UniqId"] = player.Id;
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["authToken"] = player.Id;
			answer["userId"] = player.Id;
			answer["displayName"] = player.Name;
			answer["newPlayer"] = newPlayer;
			answer["scriptData"] = scriptData;
			return answer;
		}

		// Fills the answer's data; returns the error's message key, or null.
		private static string LogEvent(Dictionary<string, PlayerRecord> players, PlayerRecord player, IDictionary<string, object> request, Dictionary<string, object> data)
		{
			switch (Field(request, "eventKey") as string)
			{
				case "LoadSavegame":
					if (player.SaveGame != null)
						data["SaveGame"] = CloudStore.Plain(player.SaveGame);
					data["UTCTime"] = Now();
					return null;
				case "WriteSavegame":
					player.SaveGame = (Dictionary<string, object>)Field(request, "SaveGame");
					return null;
				case "SetUserInfos":
					player.Name = Field(request, "UserName") as string;
					player.OS = Convert.ToInt32(Field(request, "OS"));
					player.SocialId = Field(request, "SocialId") as string;
					return null;
				case "LoadFriends":
					List<object> friends = new List<object>();
					foreach (string id in player.Friends)
						friends.Add(Friend(Find(players, id), player.ClaimedReferrals.Contains(id) ? StatusClaimed : StatusPending));
					data["Friends"] = friends;
					return null;
				case "AddFriend":
					// The caller joins the friends of the player who recruited it, as a referral that player may claim.
					PlayerRecord recruiter = Find(players, Field(request, "UserId") as string);
					if (recruiter == null || recruiter == player)
						return UnknownPlayer;
					if (recruiter.Friends.Contains(player.Id))
						return AlreadyFriends;
					recruiter.Friends.Add(player.Id);
					data["Friend"] = Friend(recruiter, StatusPending);
					return null;
				case "ClaimReferral":
					string friendId = Field(request, "UserId") as string;
					if (!player.Friends.Contains(friendId))
						return UnknownPlayer;
					if (player.ClaimedReferrals.Contains(friendId))
						return AlreadyClaimed;
					player.ClaimedReferrals.Add(friendId);
					return null;
				case "ClaimPromoCode":
					string code = Field(request, "PromoCode") as string;
					List<int> resources;
					if (code == null || !CloudStore.LoadPromoCodes().TryGetValue(code, out resources))
						return UnknownCode;
					if (player.ClaimedCodes.Contains(code.ToUpperInvariant()))
						return AlreadyClaimed;
					player.ClaimedCodes.Add(code.ToUpperInvariant());
					Dictionary<string, object> promoCode = new Dictionary<string, object>();
					promoCode["Resources"] = new List<object>(resources.ConvertAll(amount => (object)amount));
					data["PromoCode"] = promoCode;
					return null;
				default:
					return UnknownEvent;
			}
		}

		// A field of the event (one of its attributes), as plain values.
		private static object Field(IDictionary<string, object> request, string name)
		{
			object value;
			return request.TryGetValue(name, out value) ? CloudStore.Plain(value) : null;
		}

		private static PlayerRecord Find(Dictionary<string, PlayerRecord> players, string id)
		{
			foreach (PlayerRecord player in players.Values)
			{
				if (player.Id == id)
					return player;
			}
			return null;
		}

		// A friend as FriendVOSerializer reads it.
		private static Dictionary<string, object> Friend(PlayerRecord player, int status)
		{
			Dictionary<string, object> friend = new Dictionary<string, object>();
			friend["Id"] = player.Id;
			friend["Name"] = player.Name;
			friend["OS"] = player.OS;
			friend["SocialId"] = player.SocialId;
			friend["LastConnectionTime"] = player.LastConnectionTime;
			friend["Status"] = status;
			return friend;
		}

		private static Dictionary<string, object> Error(string messageKey)
		{
			Dictionary<string, object> error = new Dictionary<string, object>();
			error["error"] = messageKey;
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["error"] = error;
			return answer;
		}

		private static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
