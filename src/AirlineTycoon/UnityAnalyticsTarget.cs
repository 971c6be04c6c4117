using System.Collections.Generic;
using Zendenor.Logs;
using Zenject;

namespace AirlineTycoon
{
	/// <summary>
	/// Unity Analytics, by its app id: no SDK of it here, so what it receives goes to the game's log.
	/// </summary>
	public class UnityAnalyticsTarget : IInitializable, IAnalyticsTarget
	{
		[Inject]
		private IZendenorLogger log;

		private string appId;

		public UnityAnalyticsTarget(string appId)
		{
			this.appId = appId;
		}

		public void Initialize()
		{
			log.Info("UnityAnalyticsTarget: " + appId);
		}

		public void LogUserData(string userName)
		{
			log.Debug("UnityAnalyticsTarget user: " + userName);
		}

		public void LogEvent(string eventName, IDictionary<string, object> data)
		{
			string line = "UnityAnalyticsTarget event: " + eventName;
			foreach (KeyValuePair<string, object> pair in data)
			{
				line += " " + pair.Key + "=" + pair.Value;
			}
			log.Debug(line);
		}

		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			log.Debug("UnityAnalyticsTarget revenue: " + productId + " " + price + " " + currency);
		}
	}
}
