/*
 * Holds a facility's id, integer type and level, a list of cost values, a capacity and an upgrade
 * time.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class FacilityVO: IIdentifiableItemVO {

		public FacilityVO() {}
		
		public string Id { get; set; }

		public int Type { get; set; }
		
		public int Level { get; set; }
		
		public IList<int> Cost { get; set; }

		public int Capacity { get; set; }

		public int UpgradeTime { get; set; }
	}
}
