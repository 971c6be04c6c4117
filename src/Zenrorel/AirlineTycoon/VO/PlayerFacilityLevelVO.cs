using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerFacilityLevelVO {

		public PlayerFacilityLevelVO(int level, IList<int> cost, int capacity, int upgradeTime) {
			Level = level;
			Cost = cost;
			Capacity = capacity;
			UpgradeTime = upgradeTime;
		}

		public int Level { get; private set; }

		public IList<int> Cost { get; private set; }

		public int Capacity { get; private set; }

		public int UpgradeTime { get; private set; }
	}
}
