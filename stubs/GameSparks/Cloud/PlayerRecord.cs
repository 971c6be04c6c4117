// Stand-in for the game's server (no GameSparks SDK type): one player as the local server keeps it in server/players.json.
using System.Collections.Generic;

namespace GameSparks.Cloud
{
	public class PlayerRecord
	{
		// The player id: the authentication token, the "UniqId" a friend types in to add this player.
		public string Id { get; set; }
		public string Name { get; set; }
		public int OS { get; set; }
		public string SocialId { get; set; }
		// UTC seconds of the last request.
		public long LastConnectionTime { get; set; }
		// Ids of the players who added this one as a friend (its referrals).
		public List<string> Friends { get; set; } = new List<string>();
		public List<string> ClaimedReferrals { get; set; } = new List<string>();
		public List<string> ClaimedCodes { get; set; } = new List<string>();
		// The data the game wrote with WriteSavegame, null before its first save.
		public Dictionary<string, object> SaveGame { get; set; }
	}
}
