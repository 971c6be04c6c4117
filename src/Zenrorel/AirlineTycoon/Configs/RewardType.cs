namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// What a day of the daily reward calendar gives, as CalendarContentVO.RewardType numbers it.
	/// </summary>
	public enum RewardType {
		SoftCurrency = 1,
		HardCurrency,
		Item,
		Part,
		Airplane
	}
}
