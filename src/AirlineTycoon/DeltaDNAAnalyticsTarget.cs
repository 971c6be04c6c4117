/*
 * Implements IAnalyticsTarget by writing each call to the injected logger. The startup line goes
 * out at Info level, and every user, event and revenue call at Debug. The config is taken through
 * the constructor; the logger is set by field injection.
 */
using System.Collections.Generic;
using Zendenor.Logs;
using Zenject;

namespace AirlineTycoon
{
	/// <summary>
	/// deltaDNA, by its config: no SDK of it here, so what it receives goes to the game's log.
	/// </summary>
	public class DeltaDNAAnalyticsTarget : IInitializable, IAnalyticsTarget
	{
		[Inject]
		private IZendenorLogger log;

		private DeltaDNAAnalyticsTargetConfig config;

		public DeltaDNAAnalyticsTarget(DeltaDNAAnalyticsTargetConfig config)
		{
			this.config = config;
		}

		/// <summary>
		/// Zenject calls Initialize after injection, so log is already set here. It writes the
		/// config's environment key and version.
		/// </summary>
		public void Initialize()
		{
			log.Info("DeltaDNAAnalyticsTarget: " + config.EnvironmentKey + " " + config.Version);
		}

		public void LogUserData(string userName)
		{
			log.Debug("DeltaDNAAnalyticsTarget user: " + userName);
		}

		/// <summary>
		/// Pairs are appended as " key=value" in the dictionary's enumeration order, so an event
		/// with no values logs only its name, e.g. "DeltaDNAAnalyticsTarget event: AdWatched".
		/// </summary>
		public void LogEvent(string eventName, IDictionary<string, object> data)
		{
			string line = "DeltaDNAAnalyticsTarget event: " + eventName;
			foreach (KeyValuePair<string, object> pair in data)
			{
				line += " " + pair.Key + "=" + pair.Value;
			}
			log.Debug(line);
		}

		/// <summary>
		/// Only the product, price and currency are written; receipt and signature are not logged.
		/// </summary>
		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			log.Debug("DeltaDNAAnalyticsTarget revenue: " + productId + " " + price + " " + currency);
		}
	}
}
