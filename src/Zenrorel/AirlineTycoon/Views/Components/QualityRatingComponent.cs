using UnityEngine;
using Zendenor.Core;
using UnityEngine.UI;
using DG.Tweening;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// Shows a quality value on a slider and as up to five active star objects.
	/// </summary>
	public class QualityRatingComponent : ZendenorBaseMonoBehaviour
	{
		public Slider slider;
		public Transform filledStars;

		Tweener t;
		float quality;
		float animLength = 0.5f;
		
		public void Refresh(float quality)
		{
			this.quality = quality;
			// Stars update now and again when the slider tween ends; both use the stored
			// `quality`.
			slider.DOValue (quality, 0.1f).OnComplete (UpdateStars);
			UpdateStars ();
		}

		void UpdateStars()
		{
			// Expects quality in 0..1. Truncation gives whole stars, for example 0.73 becomes 3.
			int filled = (int) (quality * 5);


			// The first `filled` children of `filledStars` are shown and the rest hidden.
			foreach (Transform star in filledStars) {
				if (filled > 0) {
					star.gameObject.SetActive (true);
					filled--;
				} else {
					star.gameObject.SetActive (false);
				}
			}
		}
	}
}
