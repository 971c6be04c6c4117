/*
 * Reports in-app purchase revenue to the Adjust SDK and logs attribution details as they change.
 * Zenject injects the player model and logger, and the constructor takes the Adjust app id and a
 * map of product ids to event tokens. When Zenject calls Initialize, it starts Adjust in the
 * production environment and registers the attribution callback. LogRevenue picks the event token
 * for the bought product and tracks an event carrying the receipt and price. User-data and generic
 * event calls do nothing here.
 */
using System.Collections.Generic;
using System;
using Zenject;
using Zendenor.Services;
using Zendenor.Logs;
using com.adjust.sdk;
using Zenrorel.AirlineTycoon.Models;
namespace AirlineTycoon
{
	public class AdjustTarget : IInitializable, IAnalyticsTarget
	{
		[Inject]
		private PlayerModel playerModel;

		[Inject]
		private IZendenorLogger log;

		private string appId;

		/// <summary>
		/// Maps a product id to its Adjust event token; it may be null.
		/// </summary>
		private Dictionary<string, string> tokens;

		public AdjustTarget (string appId, Dictionary<string, string> tokens)
		{
			this.appId = appId;
			this.tokens = tokens;
		}

		public void LogUserData (string userName)
		{ }

		public void Initialize ()
		{				
			Init (appId);
		}

		public void Init (string appId)
		{
			log.Info ("AdjustTarget: " + appId);
			AdjustConfig config = new AdjustConfig(appId, AdjustEnvironment.Production);
			config.setStartAutomatically(true);
			config.setLogLevel(AdjustLogLevel.Verbose);
			// Registering here means later attribution updates reach attributionChangedDelegate.
			config.setAttributionChangedDelegate(attributionChangedDelegate, "Adjust");
			Adjust.start(config);
		}

		public void attributionChangedDelegate(AdjustAttribution attribution)
		{
			UnityEngine.Debug.Log("Attribution changed");
			// Each attribution field is logged only when the SDK supplied it, so missing fields
			// are skipped.
			if (attribution.trackerName != null) 
			{
				log.Debug("trackerName " + attribution.trackerName);
			}

			if (attribution.trackerToken != null) 
			{
				log.Debug("trackerToken " + attribution.trackerToken);
			}

			if (attribution.network != null) 
			{
				log.Debug("network " + attribution.network);
			}

			if (attribution.campaign != null) 
			{
				log.Debug("campaign " + attribution.campaign);
			}

			if (attribution.adgroup != null) 
			{
				log.Debug("adgroup " + attribution.adgroup);
			}

			if (attribution.creative != null) 
			{
				log.Debug("creative " + attribution.creative);
			}
		}

		public void LogEvent (string eventName, IDictionary<string, object> data)
		{ }

		public void LogRevenue (string productId, decimal price, string currency, string receipt, string signature)
		{
			// If the map is null or lacks the product, the token stays string.Empty, and the event
			// is still built and tracked.
			string token = string.Empty;
			if (this.tokens != null) {
				if (this.tokens.ContainsKey (productId)) {
					token = this.tokens [productId];
				}
			}

			log.Debug ("LogRevenue: " + token);
			AdjustEvent revenueEvent = new AdjustEvent (token);
			revenueEvent.setReceipt (receipt, signature);
			// The decimal price is converted to double for setRevenue, for example 4.99m becomes
			// 4.99.
			revenueEvent.setRevenue (Convert.ToDouble (price), currency);
			Adjust.trackEvent (revenueEvent);
		}
	}
}
