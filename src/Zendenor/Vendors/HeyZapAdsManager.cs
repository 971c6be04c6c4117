/*
 * Wraps Heyzap incentivized ads behind IAdsManager: Zenject's Initialize starts the SDK and
 * registers one display listener, which passes complete or incomplete results to the callback
 * saved by the latest ShowRewardedVideoAds call.
 */
using System;
using Zendenor.Services;
using Heyzap;
using Zenject;

namespace Zendenor.Vendors
{
	public class HeyZapAdsManager : IInitializable, IAdsManager
	{
		private const string HeyZapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

		/// <summary>
		/// Holds only the latest caller's callback; each show request overwrites it.
		/// </summary>
		Action<bool> callback;

		public void Initialize()
		{
			Init(HeyZapPublisherId, null);
		}

		public void Init (string appId, string secret)
		{
			HeyzapAds.Start (appId, 1);

			HZIncentivizedAd.AdDisplayListener adDisplayListener = delegate(string adState, string adTag) {
				// Other ad states are ignored, so the callback fires only for these two results.
				if (adState.Equals("incentivized_result_complete")) {
					OnAdsCompleted(true);
				}
				if (adState.Equals("incentivized_result_incomplete")) {
					OnAdsCompleted(false);
				}
			};
			HZIncentivizedAd.SetDisplayListener(adDisplayListener);
		}

		void OnAdsCompleted(bool success)
		{
			if (callback != null) {
				callback (success);
			}
		}

		public void ShowRewardedVideoAds (Action<bool> callback)
		{
			this.callback = callback;
			if (HZIncentivizedAd.IsAvailable()) {
				HZIncentivizedAd.Show();
			}
			else {
				// With no ad ready, failure is reported at once, before this method returns.
				OnAdsCompleted(false);
			}
		}

		public void PreloadRewardedVideoAds()
		{
			HZIncentivizedAd.Fetch();
		}

		public bool IsRewardedVideoAdsAvailable()
		{
			if (HZIncentivizedAd.IsAvailable()) {
				return true;
			}
			else {
				// A failed check also starts a fetch, so a later check may succeed.
				HZIncentivizedAd.Fetch();
				return false;
			}
		}
	}
}
