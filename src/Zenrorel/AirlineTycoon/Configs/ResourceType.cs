namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The index of a currency in the player's resources and in every cost list: 0 is hard currency,
	/// 1 soft currency. Essence is the soft currency that a conversion buys with hard currency.
	/// </summary>
	public enum ResourceType {
		HardCurrency,
		SoftCurrency,
		Essence = SoftCurrency
	}
}
