using System;

namespace Zendenor.Services
{
	/// <summary>
	/// Rewarded video ads; the callback says whether the video was watched to its end.
	/// </summary>
	public interface IAdsManager
	{
		void ShowRewardedVideoAds(Action<bool> callback);
		void PreloadRewardedVideoAds();
		bool IsRewardedVideoAdsAvailable();
	}
}
