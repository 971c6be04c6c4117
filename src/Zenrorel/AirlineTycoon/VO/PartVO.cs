/*
 * A part's id, description and category, set after parameterless construction.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class PartVO: IIdentifiableItemVO {

		public PartVO() {}

		public string Id { get; set; }

		public string Description { get; set; }

		public int Category { get; set; }
	}
}
