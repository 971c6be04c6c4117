namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The kinds of staff, as StaffVO.Type numbers them (BoostPanel reads 1 as a pilot and 2 as crew).
	/// </summary>
	public enum StaffType {
		Pilot = 1,
		Crew
	}
}
