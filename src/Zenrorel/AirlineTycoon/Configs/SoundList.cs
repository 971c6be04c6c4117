/*
 * Names every sound and song as a string constant whose value equals its own name, so SoundList.X
 * and the literal "X" ask for the same sound.
 */
namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The names of the sounds and songs, as the code also writes them in plain strings.
	/// </summary>
	public static class SoundList {
		/// <summary>
		/// MUS_MAIN and INTRO_SFX carry no ATM_ prefix. The ATM_ names follow in alphabetical
		/// order, which puts the music first and then the effects.
		/// </summary>
		public const string MUS_MAIN = "MUS_MAIN";
		public const string INTRO_SFX = "INTRO_SFX";
		public const string ATM_MUS_MAIN_AIR = "ATM_MUS_MAIN_AIR";
		public const string ATM_MUS_MAIN_GROUND = "ATM_MUS_MAIN_GROUND";
		public const string ATM_SFX_BOOST_QUALITY = "ATM_SFX_BOOST_QUALITY";
		public const string ATM_SFX_BOOST_TIME = "ATM_SFX_BOOST_TIME";
		public const string ATM_SFX_EARN_HARD = "ATM_SFX_EARN_HARD";
		public const string ATM_SFX_EARN_SOFT = "ATM_SFX_EARN_SOFT";
		public const string ATM_SFX_FLIGHT_REPORT = "ATM_SFX_FLIGHT_REPORT";
		public const string ATM_SFX_LEVEL_UNLOCK = "ATM_SFX_LEVEL_UNLOCK";
		public const string ATM_SFX_PASSENGER_COUNT = "ATM_SFX_PASSENGER_COUNT";
		public const string ATM_SFX_PLANE_LANDING = "ATM_SFX_PLANE_LANDING";
		public const string ATM_SFX_PLANE_TAKEOFF = "ATM_SFX_PLANE_TAKEOFF";
		public const string ATM_SFX_RATE_APP = "ATM_SFX_RATE_APP";
		public const string ATM_SFX_RUSH_FAILURE = "ATM_SFX_RUSH_FAILURE";
		public const string ATM_SFX_RUSH_SUCCESS = "ATM_SFX_RUSH_SUCCESS";
		/// <summary>
		/// Changing a value here changes the sound that every use of the constant asks for, but not
		/// the plain-string uses, so both must change together.
		/// </summary>
		public const string ATM_SFX_SPEND_HARD = "ATM_SFX_SPEND_HARD";
		public const string ATM_SFX_SPEND_SOFT = "ATM_SFX_SPEND_SOFT";
		public const string ATM_SFX_TAP_GENERAL = "ATM_SFX_TAP_GENERAL";
		public const string ATM_SFX_TAP_NEGATIVE = "ATM_SFX_TAP_NEGATIVE";
	}
}
