/*
 * Holds one achievement's settings: identifiers, behaviour and operator codes, an integer value,
 * display text and two reward amounts, all freely settable.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class AchievementVO: IIdentifiableItemVO {
		
		public AchievementVO() {}

		public string Id { get; set; }

		public int Behaviour { get; set; }

		public int Operator { get; set; }

		public string GPlayId { get; set; }

		public string iOSId { get; set; }

		public int Value { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public int SCReward { get; set; }

		public int HCReward { get; set; }
	}
}
