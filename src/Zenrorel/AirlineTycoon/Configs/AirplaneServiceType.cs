namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The services of an airplane, as ServiceVO.Type numbers them; Max ends the list.
	/// </summary>
	public enum AirplaneServiceType {
		Seats = 1,
		Food,
		Medias,
		Max
	}
}
