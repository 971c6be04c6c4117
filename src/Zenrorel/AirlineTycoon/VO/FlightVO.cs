/*
 * Describes one flight; Id, target city, time and passenger count are fixed after construction,
 * while reward, energy loss, XP gain and range stay settable.
 */
using System;
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class FlightVO : IIdentifiableItemVO {

		public FlightVO(CityInfosVO targetCityInfos, int flightTime, int passengers, IList<int> baseReward, int energyLoss, int xpGain, bool inRange) {
			// Each new FlightVO gets a fresh GUID as 32 hex digits without hyphens, so two flights
			// built from identical values still have distinct ids.
			Id = Guid.NewGuid().ToString("N");
			TargetCityInfos = targetCityInfos;
			FlightTime = flightTime;
			Passengers = passengers;
			BaseReward = baseReward;
			EnergyLoss = energyLoss;
			XPGain = xpGain;
			InRange = inRange;
		}

        public string Id { get; private set; }

        public CityInfosVO TargetCityInfos { get; private set; }

		public int FlightTime { get; private set; }

		public int Passengers { get; private set; }

		public IList<int> BaseReward { get; set; }

		public int EnergyLoss { get; set; }

		public int XPGain { get; set; }

		public bool InRange { get; set; }
    }
}
