namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The status of a city, saved as an int in PlayerCityInfosData.Status: 0 for a city not yet
	/// bought, 1 for a bought one (the save's default data and its version-4 step use these).
	/// NotUseable is a bought city closed by an event; Open is the map's name for a city still to buy
	/// (the map keeps the airport pressed with it, to refresh once the purchase is confirmed).
	/// </summary>
	public enum CityStatus {
		Locked,
		Useable,
		NotUseable,
		Open = Locked
	}
}
