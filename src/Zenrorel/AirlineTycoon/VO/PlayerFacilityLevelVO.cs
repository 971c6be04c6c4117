/*
 * One facility level's cost list, capacity and upgrade time, read-only after construction;
 * PlayerFacilityInfosVO keys these by level number.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerFacilityLevelVO {

		public PlayerFacilityLevelVO(int level, IList<int> cost, int capacity, int upgradeTime) {
			Cost = cost;
			Capacity = capacity;
			UpgradeTime = upgradeTime;
		}

		public IList<int> Cost { get; private set; }

		public int Capacity { get; private set; }

		public int UpgradeTime { get; private set; }
	}
}
