// Stand-in for the Heyzap ads SDK's hidden object: reports a shown ad's end on the frame after it was shown, then goes.
using UnityEngine;

namespace Heyzap
{
	internal class HZAdReporter : MonoBehaviour
	{
		// The frame the ad was shown in.
		public int Shown;

		private void Update()
		{
			if (Time.frameCount <= Shown)
				return;
			Destroy(gameObject);
			HZIncentivizedAd.Report("incentivized_result_complete");
		}
	}
}
