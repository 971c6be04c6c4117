/*
 * Pairs a part config with the count held; only Quantity can change.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerPartVO {

		public PlayerPartVO(PartVO part, int quantity) {
			Part = part;
			Quantity = quantity;
		}

		public PartVO Part { get; private set; }

		public int Quantity { get; set; }
	}
}
