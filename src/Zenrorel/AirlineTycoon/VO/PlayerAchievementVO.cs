/*
 * Pairs an achievement's config with the player's progress on it; Id and Reward both read through
 * to AchievementVO, so that config must not be null.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerAchievementVO {

		public PlayerAchievementVO(AchievementVO achievementVO, int value, int progression, bool isCompleted, bool isClaimed) {
			AchievementVO = achievementVO;
			Value = value;
			Progression = progression;
			IsCompleted = isCompleted;
			IsClaimed = isClaimed;
		}

		public string Id { get { return AchievementVO.Id; } }

		public AchievementVO AchievementVO { get; private set; }

		/// <summary>
		/// The target that Progression is measured against; QuestItem shows them as
		/// progression/value.
		/// </summary>
		public int Value { get; private set; }

		public int Progression { get; set; }

		public bool IsCompleted { get; set; }

		public bool IsClaimed { get; set; }

		// Hard currency first, then soft, like the player's resources.
		public IList<int> Reward { get { return new List<int>() { AchievementVO.HCReward, AchievementVO.SCReward }; } }
	}
}
