namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// How a quest or achievement compares its progression with its value, as the Operator column
	/// numbers it.
	/// </summary>
	public enum QuestOperator {
		Equal = 1,
		GreaterOrEqualThan
	}
}
