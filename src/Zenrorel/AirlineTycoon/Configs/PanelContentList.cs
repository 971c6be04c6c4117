namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The ids of the panels. They start at 1: the panels manager starts with no panel as 0.
	/// </summary>
	public static class PanelContentList {
		public const int PLANE_CONFIG = 1;
		public const int BOOST_PLANE = 2;
		public const int HANGAR = 3;
		public const int MAP = 4;
		public const int OFFICE = 5;
		public const int STORE = 6;
		public const int SHOP = 7;
		public const int LANGUAGE_SETTINGS = 8;
		public const int FLIGHT_RESULT = 9;
		public const int LEVEL_UP = 10;
		public const int QUEST = 11;
		public const int CREDITS = 12;
		public const int FRIENDS = 13;
		public const int DAILY_REWARD = 14;
	}
}
