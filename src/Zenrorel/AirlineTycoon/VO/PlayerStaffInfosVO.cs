/*
 * Holds the state of a pilot or crew member: XP, quality bonus and an energy snapshot. Level is
 * derived from XP against the config's XPlvl table on every read. MaxEnergy, TotalQuality and
 * TotalCost index the per-level lists with that level. Energy regrows from the snapshot as the
 * clock runs, and AddEnergy folds that regrowth into a new snapshot before changing it.
 */
using System;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerStaffInfosVO {

		/// <summary>
		/// Seconds per regained point; a value of 0 or less turns regrowth off.
		/// </summary>
		private int energyReturnRate;

		public PlayerStaffInfosVO(StaffVO staff, int xp, int qualityBonus, float lastEnergy, int lastEnergyUpdateTime, int energyReturnRate, StaffStatus status) {
			Staff = staff;
			XP = xp;
			QualityBonus = qualityBonus;
			LastEnergy = lastEnergy;
			LastEnergyUpdateTime = lastEnergyUpdateTime;
			this.energyReturnRate = energyReturnRate;
			Status = status;
		}

		public string Id { get { return Staff.Id; } }

		public StaffVO Staff { get; private set; }

		public int XP { get; private set; }

		public int QualityBonus { get; private set; }

		public float LastEnergy { get; private set; }

		public int LastEnergyUpdateTime { get; private set; }

		public StaffStatus Status { get; set; }

		public int Level { get { return ComputeLevel(0); } }

		public bool IsMaxLevel { get { return Level >= Staff.XPlvl.Count; } }

		public float XPPercent { get { return ComputeXPPercent(0); } }

		/// <summary>
		/// Level starts at 1, so Level - 1 is the zero-based index into the per-level lists.
		/// </summary>
		public int MaxEnergy { get { return Staff.ENERGYlvl[Level - 1]; } }

		public int TotalQuality { get { return Staff.QLTYlvl[Level - 1] + QualityBonus; } }

		public IList<int> TotalCost { get { return new List<int>() { 0, Staff.COSTlvl[Level - 1] }; } }

		// One point comes back every energyReturnRate seconds after the snapshot, up to MaxEnergy
		// (a snapshot of float.MaxValue reads as full).
		public float Energy {
			get {
				float energy = LastEnergy;
				if (energyReturnRate > 0) {
					energy += ((int)Zendenor.DateTime.GetUTCTimeInSeconds() - LastEnergyUpdateTime) / (float)energyReturnRate;
				}
				return Math.Min(MaxEnergy, energy);
			}
		}

		// Seconds until the next whole point; 0 when full.
		public int NextRefillRemainingTime {
			get {
				float energy = Energy;
				if (energyReturnRate <= 0 || energy >= MaxEnergy) {
					return 0;
				}
				// e.g. energy 2.25 at a rate of 60: (3 - 2.25) * 60 = 45 seconds.
				return (int)Math.Ceiling((Math.Floor(energy) + 1 - energy) * energyReturnRate);
			}
		}

		// XPlvl holds the XP at which each level starts (level i from XPlvl[i - 1]), like the
		// player's RevenueLVL.
		public int ComputeLevel(int xpGain) {
			int xp = XP + xpGain;
			int level = 1;
			// e.g. XPlvl {0,100,250} and 120 XP: the loop passes 100, stops at 250, and returns
			// level 2.
			while (level < Staff.XPlvl.Count && xp >= Staff.XPlvl[level]) {
				level++;
			}
			return level;
		}

		public float ComputeXPPercent(int xpGain) {
			int level = ComputeLevel(xpGain);
			if (level >= Staff.XPlvl.Count) {
				return 1;
			}
			// e.g. 120 XP in that table: (120 - 100) / (250 - 100) = 0.13.
			return (XP + xpGain - Staff.XPlvl[level - 1]) / (float)(Staff.XPlvl[level] - Staff.XPlvl[level - 1]);
		}

		public void AddXP(int xp) {
			XP += xp;
		}

		public void AddEnergy(int delta) {
			// Energy + delta is clamped to 0..MaxEnergy and restamped with the current time, so
			// regrowth restarts from now.
			LastEnergy = Math.Max(0, Math.Min(MaxEnergy, Energy + delta));
			LastEnergyUpdateTime = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
		}
	}
}
