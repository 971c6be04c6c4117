/*
 * Holds an ad reward entry: an identifier and two integer lists named brackets.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class AdRewardVO: IIdentifiableItemVO {
		
		public AdRewardVO() {}

		public string Id { get; set; }

		public IList<int> SCBracket { get; set; }

		public IList<int> HCBracket { get; set; }
	}
}
