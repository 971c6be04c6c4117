namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// What an item can be applied to, as the numbers of ItemVO.Targets.
	/// </summary>
	public enum ItemTarget {
		Flight = 1,
		Seats,
		Food,
		Medias,
		Plane,
		OfficeFacility,
		MapFacility,
		HangarFacility,
		Staff,
		Popularity,
		Airport
	}
}
