namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// How a quest or achievement counts its progression, as the Behaviour column numbers it.
	/// </summary>
	public enum QuestBehaviour {
		Accumulate = 1,
		Reach
	}
}
