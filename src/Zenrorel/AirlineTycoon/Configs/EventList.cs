/*
 * Gives each event a named int id that senders and listeners share. The values run from 1 to 27
 * without gaps, sorted alphabetically by name.
 */
namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The ids of the events sent through the EventsManager; each id is distinct.
	/// </summary>
	public static class EventList {
		/// <summary>
		/// Inserting a new name in alphabetical order would renumber the names after it; giving the
		/// new name 28 keeps every existing id.
		/// </summary>
		public const int AIRPLANE_CLAIMED = 1;
		public const int AIRPLANE_LEVEL_UP = 2;
		public const int BUY_ROUTE_CONFIRMED = 3;
		public const int CITY_LEVEL_UP = 4;
		public const int CLOSE_PANEL = 5;
		public const int CLOSE_POPUP = 6;
		public const int DISPLAY_SYSTEM_MESSAGE = 7;
		public const int FACILITY_LEVEL_UP = 8;
		public const int FLIGHT_LAND = 9;
		public const int FTUE_COMPLETE = 10;
		public const int FTUE_NEXT = 11;
		public const int GAME_LOADED = 12;
		public const int HIDE_POPUP_CLOSE = 13;
		public const int LOAD_SCREEN = 14;
		public const int PLAYER_LEVEL_PROGRESS = 15;
		public const int QUEST_CLAIMED = 16;
		public const int QUEST_COMPLETED = 17;
		public const int REFERRAL_FRIEND_CHANGED = 18;
		public const int RESOURCES_CONVERT_SUCCESS = 19;
		public const int RESOURCES_UPDATED = 20;
		public const int RUSH_FAIL = 21;
		public const int RUSH_SUCCESS = 22;
		public const int SHOW_AIRPLANE = 23;
		public const int SHOW_PANEL = 24;
		public const int SHOW_POPUP = 25;
		public const int SWITCH_PANEL = 26;
		public const int TAKE_OFF = 27;
	}
}
