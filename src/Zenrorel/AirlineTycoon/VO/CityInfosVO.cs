/*
 * Tracks a player's live state for one city: level, passenger pool, upgrade timer, current event
 * and stationed airplanes. Per-level limits come from the CityVO lists. Level is 1-based, so
 * current values read index Level-1 and next-level values read index Level. Passengers refill
 * linearly from a stored snapshot and the current UTC time, capped at the level maximum.
 * AddPassengers folds the accrued refill into a new snapshot.
 */
using Zenrorel.AirlineTycoon.Configs;
using System.Collections.Generic;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {

    public class CityInfosVO {
        public string Id { get { return City.Id; } }
        public CityVO City { get; set; }
        public float LastPassengers {
            get { return lastPassengers; }
            // The clamp reads MaxPassengers, so City and a valid Level must already be set; the
            // constructor assigns both before this property.
            private set { lastPassengers = Mathf.Clamp(value, 0, MaxPassengers); }
        }
        /// <summary>
        /// Each passengersReturnRate seconds adds passengersReturnPoints percent of MaxPassengers.
        /// For example, with rate 60, points 10, max 500, last 100 and 120 seconds elapsed, the
        /// result is 100 + 2 × 50 = 200. A rate of zero or less turns refill off and returns the
        /// snapshot unchanged.
        /// </summary>
        public float Passengers {
            get {
                if (passengersReturnRate <= 0) {
                    return LastPassengers;
                }
                else {
                    int deltaTime = (int)Zendenor.DateTime.GetUTCTimeInSeconds() - LastPassengersUpdateTime;
                    return Mathf.Min(MaxPassengers, LastPassengers + (float)deltaTime / passengersReturnRate * (passengersReturnPoints / 100.0f * MaxPassengers));
                }
            }
        }
        public int LastPassengersUpdateTime { get; private set; }
        private float lastPassengers;
        private int passengersReturnPoints;
        private int passengersReturnRate;
        public int Level { get; set; }
        public int MaxLevel { get { return City.POPlvl.Count; } }
        /// <summary>
        /// A Level of 0, or one above POPlvl.Count, indexes outside the list and throws.
        /// </summary>
        public int MaxPassengers { get { return City.POPlvl[Level - 1]; } }
        /// <summary>
        /// Holds 0 followed by the next level's COSTlvl entry, or is empty at the maximum level.
        /// </summary>
        public IList<int> NextLevelCost { get { return Level < MaxLevel ? new List<int>() { 0, City.COSTlvl[Level] } : new List<int>(); } }
        public int UpgradeStartTime { get; set; }
        public int UpgradeEndTime { get; set; }
        public int UpgradeBonusTime { get; set; }
        public int UpgradeTime { get { return UpgradeEndTime - UpgradeStartTime; } }
        /// <summary>
        /// Bonus seconds are added to the current time, so they shorten the wait; the result is
        /// never below zero.
        /// </summary>
        public int UpgradeRemainingTime { get { return System.Math.Max(0, UpgradeEndTime - ((int)Zendenor.DateTime.GetUTCTimeInSeconds() + UpgradeBonusTime)); } }
        public int NextLevelUpgradeTime { get { return Level >= MaxLevel ? 0 : City.TIMElvl[Level]; } }
        public int NextLevelMaxPopularity { get { return Level >= MaxLevel ? MaxPassengers : City.POPlvl[Level]; } }
        public int NextLevelTerminals { get { return Level >= MaxLevel ? Terminals : City.TERMlvl[Level]; } }
        public CityStatus Status { get; set; }
        public IList<PlayerAirplaneVO> PlayerAirplanes { get; set; }
        public int Terminals { get { return City.TERMlvl[Level - 1]; } }
        public EventVO Event { get; set; }
        public int EventStartTime { get; set; }
        public int EventEndTime { get; set; }
        public int EventRemainingTime { get { return System.Math.Max(0, EventEndTime - (int)Zendenor.DateTime.GetUTCTimeInSeconds()); } }

        public CityInfosVO(CityVO city, int level, float lastPassengers, int lastPassengersUpdateTime, int passengersReturnPoints, int passengersReturnRate, int upgradeStartTime, int upgradeEndTime, int upgradeBonusTime, CityStatus status, int eventStartTime, int eventEndTime, IList<PlayerAirplaneVO> playerAirplanes, EventVO eventVO) {
            City = city;
            Level = level;
            LastPassengers = lastPassengers;
            LastPassengersUpdateTime = lastPassengersUpdateTime;
            this.passengersReturnPoints = passengersReturnPoints;
            this.passengersReturnRate = passengersReturnRate;
            UpgradeStartTime = upgradeStartTime;
            UpgradeEndTime = upgradeEndTime;
            UpgradeBonusTime = upgradeBonusTime;
            Status = status;
            EventStartTime = eventStartTime;
            EventEndTime = eventEndTime;
            PlayerAirplanes = playerAirplanes;
            Event = eventVO;
        }

        /// <summary>
        /// Takes the refill accrued so far, adds the amount (a negative amount subtracts, floored
        /// at 0 by the clamp), then restarts the refill clock from now.
        /// </summary>
        public void AddPassengers(int passengers) {
            LastPassengers = Passengers + passengers;
            LastPassengersUpdateTime = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
        }

        /// <summary>
        /// Has no effect when no event is set. Otherwise the city returns to Useable with zeroed
        /// event times, and the event object is kept unless clearEvent is true.
        /// </summary>
        public void ResetEvent(bool clearEvent) {
            if (Event != null) {
                if (clearEvent) {
                    Event = null;
                }
                Status = CityStatus.Useable;
                EventStartTime = 0;
                EventEndTime = 0;
            }
        }

    }
}
