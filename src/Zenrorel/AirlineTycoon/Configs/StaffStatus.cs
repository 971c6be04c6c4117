namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The status of a staff member, saved as an int in PlayerStaffData.Status; a new staff member
	/// has 0.
	/// </summary>
	public enum StaffStatus {
		Available,
		InUse,
		Fired
	}
}
