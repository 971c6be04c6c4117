/*
 * A cabin service's config: BaseQuality and BaseCost are the starting values that PlayerServicesVO
 * and PlayerAirplaneVO add bonuses to.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class ServiceVO: IIdentifiableItemVO {

		public ServiceVO() {}

		public string Id { get; set; }

		public int Type { get; set; }

		public int BaseQuality { get; set; }

		public IList<int> BaseCost { get; set; }

		public string Prefab { get; set; }

		public string Name { get; set; }
	}
}
