// Stand-in for the Heyzap ads SDK (Heyzap.HZIncentivizedAd): a rewarded video is available once fetched and counts as watched to its end.
using UnityEngine;

namespace Heyzap
{
	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		private static AdDisplayListener listener;
		private static bool fetched;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			fetched = true;
		}

		public static bool IsAvailable()
		{
			return fetched;
		}

		// The listener hears "incentivized_result_complete" on the next frame; another fetch is needed for the next ad.
		public static void Show()
		{
			if (!fetched)
				return;
			fetched = false;
			GameObject gameObject = new GameObject("Heyzap");
			Object.DontDestroyOnLoad(gameObject);
			gameObject.AddComponent<HZAdReporter>().Shown = Time.frameCount;
		}

		internal static void Report(string state)
		{
			if (listener != null)
				listener(state, string.Empty);
		}
	}
}
