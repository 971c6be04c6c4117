/*
 * The resource amounts a promo code grants, held as a settable list.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PromoCodeVO {

		public PromoCodeVO() {}

		public IList<int> Resources { get; set; }
	}
}
