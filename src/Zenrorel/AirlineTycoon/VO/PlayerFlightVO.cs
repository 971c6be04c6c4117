/*
 * Holds one flight in progress: target city, times, passenger count, rewards and the cabin quality
 * that AddQuality moves. Each flight gets a new Guid id at construction. RemainingTime and
 * QualityPercent are computed on every read, the first from the UTC clock and the second from
 * MaxQuality.
 */
using System;
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerFlightVO {

		public PlayerFlightVO(CityInfosVO targetCityInfos, int startTime, int endTime, int bonusTime, int lastQualityUpdate, int quality, int maxQuality, IList<int> baseReward, int xpGain, int passengers, int minimumTime, float happinessDecreaseRate) {
			Id = Guid.NewGuid().ToString("N");
			TargetCityInfos = targetCityInfos;
			StartTime = startTime;
			EndTime = endTime;
			BonusTime = bonusTime;
			LastQualityUpdate = lastQualityUpdate;
			Quality = quality;
			MaxQuality = maxQuality;
			BaseReward = baseReward;
			XPGain = xpGain;
			Passengers = passengers;
			MinimumTime = minimumTime;
		}

		public string Id { get; private set; }

		public CityInfosVO TargetCityInfos { get; private set; }

		public int StartTime { get; private set; }

		public int EndTime { get; private set; }

		public int BonusTime { get; set; }

		public int LastQualityUpdate { get; private set; }

		public int Quality { get; private set; }

		public int MaxQuality { get; private set; }

		public IList<int> BaseReward { get; private set; }

		public int XPGain { get; private set; }

		public int Passengers { get; private set; }

		// While above 0 (tutorial), the remaining time stops there until a rush clears it.
		public int MinimumTime { get; set; }

		public FlightReportVO Report { get; set; }

		public int FlightTime { get { return EndTime - StartTime; } }

		// Bonus seconds count as time already passed.
		public int RemainingTime { get { return Math.Max(MinimumTime, Math.Max(0, EndTime - ((int)Zendenor.DateTime.GetUTCTimeInSeconds() + BonusTime))); } }

		/// <summary>
		/// Zero when MaxQuality is 0 or less, which avoids dividing by zero; otherwise the result
		/// is clamped to 0..1, e.g. 30 of 40 gives 0.75.
		/// </summary>
		public float QualityPercent { get { return MaxQuality <= 0 ? 0 : Math.Min(1f, Math.Max(0f, Quality / (float)MaxQuality)); } }

		public void AddQuality(int delta) {
			// Clamps the result to 0..MaxQuality, e.g. 35 + 10 with a max of 40 stores 40, then
			// stamps the update time.
			Quality = Math.Max(0, Math.Min(MaxQuality, Quality + delta));
			LastQualityUpdate = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
		}
	}
}
