namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The facilities, as FacilityVO.Type numbers them. The data tables number their codes from 1, so
	/// the (FacilityType)0..3 that PlayerModel.LoadFacilities goes through is no facility and these three.
	/// </summary>
	public enum FacilityType {
		Office = 1,
		Map,
		Hangar
	}
}
