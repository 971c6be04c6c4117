using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using DG.Tweening;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// Fills a slider as time runs out and shows the remaining time as text, either immediately or
	/// with a 1 s tween.
	/// </summary>
	public class ProgressTimerComponent : ZendenorBaseMonoBehaviour 
	{
		public Slider slider;
		public Text remainingTimeLabel;

		Tweener t;

		public void RefreshTimer(int remainingTime, int totalTime, bool doTween)
		{
			float endValue = 0;

			if (totalTime > 0)
				endValue = 1 - ((float)remainingTime / totalTime);
			
			if (!doTween) {
				// Kills any running tween first, so it cannot overwrite the direct value.
				if (t != null)
					t.Kill (false);

				slider.value = endValue;
			} else {
				// When the timer has wrapped to a full duration (end value 0 on a bar already
				// above 0), it tweens to full instead of sliding backwards.
				if (slider.value > 0 && endValue <= 0)
					endValue = 1;

				if (t != null)
					t.Kill (false);

				t = DOTween.To(()=> slider.value, x=> slider.value = x, endValue, 1f).SetEase(Ease.Linear);
			}
			
			if (remainingTimeLabel != null)
				remainingTimeLabel.text = remainingTime.ToTimeString (false);
		}
	}
}
