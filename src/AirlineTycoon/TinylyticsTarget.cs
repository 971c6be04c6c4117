using System.Collections.Generic;
using Zendenor.Logs;
using Zenject;

namespace AirlineTycoon
{
	/// <summary>
	/// Tinylytics, by its app id: no SDK of it here, so what it receives goes to the game's log.
	/// </summary>
	public class TinylyticsTarget : IInitializable, IAnalyticsTarget
	{
		[Inject]
		private IZendenorLogger log;

		private string appId;

		public TinylyticsTarget(string appId)
		{
			this.appId = appId;
		}

		public void Initialize()
		{
			log.Info("TinylyticsTarget: " + appId);
		}

		public void LogUserData(string userName)
		{
			log.Debug("TinylyticsTarget user: " + userName);
		}

		public void LogEvent(string eventName, IDictionary<string, object> data)
		{
			string line = "TinylyticsTarget event: " + eventName;
			foreach (KeyValuePair<string, object> pair in data)
			{
				line += " " + pair.Key + "=" + pair.Value;
			}
			log.Debug(line);
		}

		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			log.Debug("TinylyticsTarget revenue: " + productId + " " + price + " " + currency);
		}
	}
}
