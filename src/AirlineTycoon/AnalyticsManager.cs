/*
 * Sends analytics calls on to every bound IAnalyticsTarget. The typed Log methods each fix an
 * event name and pass any value names and values to LogEvent. LogEvent packs them into one
 * dictionary and hands that same instance to each target, in list order. LogUserData and
 * LogRevenue skip the dictionary and forward their arguments as given. The targets field is set
 * only by injection, so before injection every method would throw on the null list.
 */
using System.Collections.Generic;
using Zenject;

namespace AirlineTycoon
{
	/// <summary>
	/// The game's analytics: each Log method hands one named event with its values to every bound
	/// IAnalyticsTarget.
	/// </summary>
	public class AnalyticsManager
	{
		/// <summary>
		/// Zenject fills this with the bound IAnalyticsTarget instances; a target added to the
		/// bindings receives every call below with no change here.
		/// </summary>
		[Inject]
		private List<IAnalyticsTarget> targets = null;

		/// <summary>
		/// keysAndValues alternates a string name with its value, so LogEvent("HCSpent", "Amount",
		/// 5, "Origin", "shop") gives {Amount=5, Origin=shop}. An odd count reads past the end and
		/// throws. A repeated name makes Dictionary.Add throw, and a name that is not a string
		/// fails the cast.
		/// </summary>
		private void LogEvent(string eventName, params object[] keysAndValues)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			for (int i = 0; i < keysAndValues.Length; i += 2)
			{
				data.Add((string)keysAndValues[i], keysAndValues[i + 1]);
			}
			// All targets get the same dictionary object, so a target that changes it changes what
			// the later targets see.
			foreach (IAnalyticsTarget target in targets)
			{
				target.LogEvent(eventName, data);
			}
		}

		public void LogUserData(string userName)
		{
			foreach (IAnalyticsTarget target in targets)
			{
				target.LogUserData(userName);
			}
		}

		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			foreach (IAnalyticsTarget target in targets)
			{
				target.LogRevenue(productId, price, currency, receipt, signature);
			}
		}

		/// <summary>
		/// The wrappers below only fix the event name and value names. The strings are sent exactly
		/// as written, with mixed casing and underscores, so renaming one changes what every target
		/// records.
		/// </summary>
		public void LogAppStarted() { LogEvent("AppStarted"); }
		public void LogCustomEvent(string eventName) { LogEvent(eventName); }
		public void LogAdSkipped() { LogEvent("AdSkipped"); }
		public void LogAdWatched() { LogEvent("AdWatched"); }
		public void LogOpenShop() { LogEvent("OpenShop"); }
		public void LogOpenStore() { LogEvent("OpenStore"); }
		public void LogHangarUpgrade() { LogEvent("HangarUpgrade"); }
		public void LogMapUpgrade() { LogEvent("MapUpgrade"); }
		public void LogOfficeUpgrade() { LogEvent("OfficeUpgrade"); }
		public void LogReferralAdd() { LogEvent("ReferralAdd"); }
		public void LogReferralClaim() { LogEvent("ReferralClaim"); }
		public void LogReferralShare() { LogEvent("ReferralShare"); }
		public void LogTerminalFullError() { LogEvent("TerminalFullError"); }
		public void Log_Parts_Purchased() { LogEvent("Parts_Purchased"); }
		public void LogFlightStart(string airplaneId) { LogEvent("FlightStart", "AirplaneId", airplaneId); }
		public void LogFlightRush(int remainingTime) { LogEvent("FlightRush", "RemainingTime", remainingTime); }
		public void Log_Flight_Disembarked(int passengers) { LogEvent("Flight_Disembarked", "Passengers", passengers); }
		/// <summary>
		/// Currency events carry two pairs: the amount and its origin string. For example,
		/// LogSCSpent(300, "hangar") sends SCSpent with Amount=300 and Origin=hangar.
		/// </summary>
		public void LogHCReceived(int amount, string origin) { LogEvent("HCReceived", "Amount", amount, "Origin", origin); }
		public void LogHCSpent(int amount, string origin) { LogEvent("HCSpent", "Amount", amount, "Origin", origin); }
		public void LogSCReceived(int amount, string origin) { LogEvent("SCReceived", "Amount", amount, "Origin", origin); }
		public void LogSCSpent(int amount, string origin) { LogEvent("SCSpent", "Amount", amount, "Origin", origin); }
		public void Log_HC_Level(int amount) { LogEvent("HC_Level", "Amount", amount); }
		public void Log_SC_Level(int amount) { LogEvent("SC_Level", "Amount", amount); }
		public void Log_Player_Level_Up(int level) { LogEvent("Player_Level_Up", "Level", level); }
		public void Log_Language_selected(string locale) { LogEvent("Language_selected", "Locale", locale); }
		public void LogItemApply(int itemId) { LogEvent("ItemApply", "ItemId", itemId); }
		public void LogItemPurchase(int itemId) { LogEvent("ItemPurchase", "ItemId", itemId); }
		public void LogQuestClaim(int questId) { LogEvent("QuestClaim", "QuestId", questId); }
		public void Log_Airport_Unlocked(int cityId) { LogEvent("Airport_Unlocked", "CityId", cityId); }
		public void Log_Plane_Reclaimed(int airplaneId) { LogEvent("Plane_Reclaimed", "AirplaneId", airplaneId); }
		public void LogHangarCraftStart(int airplaneId) { LogEvent("HangarCraftStart", "AirplaneId", airplaneId); }
		public void LogHangarCraftClaim(int airplaneId) { LogEvent("HangarCraftClaim", "AirplaneId", airplaneId); }
		public void Log_Staff_Hired(int staffId) { LogEvent("Staff_Hired", "StaffId", staffId); }
		public void Log_Staff_Fired(int staffId) { LogEvent("Staff_Fired", "StaffId", staffId); }
	}
}
