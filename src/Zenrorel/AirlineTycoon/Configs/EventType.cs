namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// Whether a city event helps (a quest destination) or closes the city, as EventVO.Type numbers it.
	/// </summary>
	public enum EventType {
		Positive = 1,
		Negative
	}
}
