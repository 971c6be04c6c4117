namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The store categories, as ItemVO.StoreCategory numbers them (0: an item the store never offers).
	/// The store offers one item of each category from ForTraining up to Max.
	/// </summary>
	public enum StoreCategory {
		ForTraining = 1,
		Max
	}
}
