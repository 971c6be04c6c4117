// Stand-in for the Heyzap ads SDK (Heyzap.HeyzapAds): starting it only logs.
using UnityEngine;

namespace Heyzap
{
	public class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
			Debug.Log("HeyzapAds.Start " + publisherId);
		}
	}
}
