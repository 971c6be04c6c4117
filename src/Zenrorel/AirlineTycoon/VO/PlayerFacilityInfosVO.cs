/*
 * Holds a facility's current level, occupation and upgrade timer, along with the per-level table
 * used for the capacity, cost and time of the current and next level. At MaxLevel the next-level
 * getters fall back to the current capacity, an empty cost list and zero time. This keeps them
 * from looking past the table.
 */
using System;
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerFacilityInfosVO {

		/// <summary>
		/// Must hold every key from Level up to MaxLevel, or the getters throw
		/// KeyNotFoundException.
		/// </summary>
		private IDictionary<int, PlayerFacilityLevelVO> levels;

		public PlayerFacilityInfosVO(int level, int maxLevel, int occupation, IDictionary<int, PlayerFacilityLevelVO> levels, int upgradeStartTime, int upgradeEndTime, int upgradeBonusTime) {
			Level = level;
			MaxLevel = maxLevel;
			Occupation = occupation;
			this.levels = levels;
			UpgradeStartTime = upgradeStartTime;
			UpgradeEndTime = upgradeEndTime;
			UpgradeBonusTime = upgradeBonusTime;
		}

		public int Level { get; set; }

		public int MaxLevel { get; private set; }

		public int Occupation { get; set; }

		// levels is keyed by level number.
		public int Capacity { get { return levels[Level].Capacity; } }

		public int NextLevelCapacity { get { return Level < MaxLevel ? levels[Level + 1].Capacity : Capacity; } }

		public IList<int> NextLevelCost { get { return Level < MaxLevel ? levels[Level + 1].Cost : new List<int>(); } }

		public int NextLevelUpgradeTime { get { return Level < MaxLevel ? levels[Level + 1].UpgradeTime : 0; } }

		public int UpgradeStartTime { get; set; }

		public int UpgradeEndTime { get; set; }

		public int UpgradeBonusTime { get; set; }

		// Bonus seconds count as time already passed.
		public int UpgradeRemainingTime { get { return Math.Max(0, UpgradeEndTime - ((int)Zendenor.DateTime.GetUTCTimeInSeconds() + UpgradeBonusTime)); } }
	}
}
