namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// What the value of a quest template names, as QuestTemplateVO.ValueType numbers it.
	/// </summary>
	public enum QuestValueType {
		CityId = 1,
		AirplaneId,
		StaffId
	}
}
