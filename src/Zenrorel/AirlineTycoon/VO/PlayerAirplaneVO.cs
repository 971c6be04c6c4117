/*
 * Holds one airplane the player owns: its config, upgrade timer, assigned pilot and crew, current
 * city, flight and cabin services. Upgrade and flight state are worked out from the current UTC
 * seconds on each read. ServicesCosts scales each service's base cost by its quality bonus, and
 * TotalCost sums those lists with the staff's costs through AddCost. TotalQuality sums services,
 * pilot and crew the same way. Services must be non-null, while Pilot, Crew and Flight may be
 * null.
 */
using System;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerAirplaneVO {

		/// <summary>
		/// Fractional cost raise per bonus quality point, fixed at construction; e.g. 0.5 with a
		/// bonus of 2 turns a base cost of 100 into 100 * (1 + 1) = 200.
		/// </summary>
		private float serviceCostAlter;

		public PlayerAirplaneVO(string id, AirplaneVO airplane, string customName, int level, int upgradeStartTime, int upgradeEndTime, int upgradeBonusTime, PlayerStaffInfosVO pilot, PlayerStaffInfosVO crew, CityInfosVO currentCityInfos, PlayerFlightVO flight, float serviceCostAlter, IDictionary<AirplaneServiceType, PlayerServicesVO> services) {
			// A null or empty id gets a fresh Guid in 32-hex-digit form, so new airplanes need no
			// id from the caller.
			Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString("N") : id;
			Airplane = airplane;
			CustomName = customName;
			Level = level;
			UpgradeStartTime = upgradeStartTime;
			UpgradeEndTime = upgradeEndTime;
			UpgradeBonusTime = upgradeBonusTime;
			Pilot = pilot;
			Crew = crew;
			CurrentCityInfos = currentCityInfos;
			Flight = flight;
			this.serviceCostAlter = serviceCostAlter;
			Services = services;
		}

		public string Id { get; private set; }

		public AirplaneVO Airplane { get; private set; }

		public string CustomName { get; set; }

		// 0 while being crafted; each level has a craft time.
		public int Level { get; set; }

		public int MaxLevel { get { return Airplane.CRAFTTIMElvl.Count; } }

		public int UpgradeStartTime { get; set; }

		public int UpgradeEndTime { get; set; }

		public int UpgradeBonusTime { get; set; }

		/// <summary>
		/// The upgrade's full span, ignoring bonus time and the clock.
		/// </summary>
		public int UpgradeTime { get { return UpgradeEndTime - UpgradeStartTime; } }

		// Bonus seconds count as time already passed.
		public int UpgradeRemainingTime { get { return Math.Max(0, UpgradeEndTime - ((int)Zendenor.DateTime.GetUTCTimeInSeconds() + UpgradeBonusTime)); } }

		public PlayerStaffInfosVO Pilot { get; set; }

		public PlayerStaffInfosVO Crew { get; set; }

		public CityInfosVO CurrentCityInfos { get; set; }

		public PlayerFlightVO Flight { get; set; }

		public bool InFlight { get { return Flight != null && Flight.RemainingTime > 0; } }

		// Landed, with the report waiting to be claimed.
		public bool InClaimState { get { return Flight != null && Flight.Report != null; } }

		public IDictionary<AirplaneServiceType, PlayerServicesVO> Services { get; private set; }

		// A service costs its base cost, raised by serviceCostAlter of it per bonus quality point.
		public IDictionary<AirplaneServiceType, IList<int>> ServicesCosts {
			get {
				IDictionary<AirplaneServiceType, IList<int>> costs = new Dictionary<AirplaneServiceType, IList<int>>();
				foreach (KeyValuePair<AirplaneServiceType, PlayerServicesVO> service in Services) {
					IList<int> cost = new List<int>();
					foreach (int baseCost in service.Value.Service.BaseCost) {
						// The cast truncates toward zero, e.g. base 15 with bonus 1 and a 0.5
						// raise gives 22.5, stored as 22.
						cost.Add((int)(baseCost * (1 + service.Value.QualityBonus * serviceCostAlter)));
					}
					// Add would throw on a repeated key, but keys come from the Services
					// dictionary, so each appears once.
					costs.Add(service.Key, cost);
				}
				return costs;
			}
		}

		public int TotalQuality {
			get {
				int quality = 0;
				foreach (PlayerServicesVO service in Services.Values) {
					quality += service.TotalQuality;
				}
				if (Pilot != null) {
					quality += Pilot.TotalQuality;
				}
				if (Crew != null) {
					quality += Crew.TotalQuality;
				}
				return quality;
			}
		}

		// Per currency (0 hard, 1 soft): the services' costs plus the pilot's and the crew's.
		public IList<int> TotalCost {
			get {
				// Starts with both currency slots at 0, so hard and soft are present even with no
				// services or staff.
				IList<int> total = new List<int>() { 0, 0 };
				foreach (IList<int> cost in ServicesCosts.Values) {
					AddCost(total, cost);
				}
				if (Pilot != null) {
					AddCost(total, Pilot.TotalCost);
				}
				if (Crew != null) {
					AddCost(total, Crew.TotalCost);
				}
				return total;
			}
		}

		/// <summary>
		/// Adds cost into total slot by slot and appends any extra slots, so a longer list grows
		/// total; e.g. {0,5} plus {1,2,3} gives {1,7,3}.
		/// </summary>
		private static void AddCost(IList<int> total, IList<int> cost) {
			for (int i = 0; i < cost.Count; i++) {
				if (i < total.Count) {
					total[i] += cost[i];
				}
				else {
					total.Add(cost[i]);
				}
			}
		}
	}
}
