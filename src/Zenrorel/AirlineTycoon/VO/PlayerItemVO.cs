/*
 * Pairs an item config with the count the player holds; only Quantity can change.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerItemVO {

		public PlayerItemVO(ItemVO item, int quantity) {
			Item = item;
			Quantity = quantity;
		}

		public ItemVO Item { get; private set; }

		public int Quantity { get; set; }
	}
}
