// Stand-in for the Adjust SDK (com.adjust.sdk.Adjust): calls are logged, nothing is sent.
using UnityEngine;

namespace com.adjust.sdk
{
	public class Adjust
	{
		public static void start(AdjustConfig adjustConfig)
		{
			Debug.Log("Adjust.start " + adjustConfig);
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			Debug.Log("Adjust.trackEvent " + adjustEvent);
		}
	}
}
