namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The answer of a PlayerModel action.
	/// </summary>
	public enum ServiceResult {
		Success,
		UnkownError,
		CityUnavailable,
		NoTerminalAvailable,
		NotEnoughCurrency,
		NotRequiredLevel,
		NotEnoughFacilityCapacity,
		PartNotAvailable,
		LastAirplane
	}
}
