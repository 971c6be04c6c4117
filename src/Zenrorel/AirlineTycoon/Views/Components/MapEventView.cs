/*
 * Tints a spinning map-event icon with one of two inspector colours. It keeps the icon rotating
 * for as long as the object is enabled.
 */
using Zendenor.Core;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.Components
{
    public class MapEventView : ZendenorBaseMonoBehaviour
    {
		public Color positiveColor;
		public Color negativeColor;
		public Image asset;

        #region ================================================================================ Interface

        public void SetIsPositive (bool isPositive)
        {
			if (isPositive) {
				asset.color = positiveColor;
			} else {
				asset.color = negativeColor;
			}
		}
		#endregion ================================================================================
		
		public void OnEnable()
		{
			// Rotates a full turn every 4 seconds and repeats forever; incremental looping keeps
			// adding -360 so the spin never jumps back.
			asset.rectTransform.DORotate(new Vector3(0, 0, -360), 4, RotateMode.LocalAxisAdd).SetLoops (-1, LoopType.Incremental).SetEase(Ease.Linear);
		}

		public void OnDisable()
		{
			// Stops the rotation without completing it, so re-enabling does not stack a second
			// endless tween.
			DOTween.Kill (asset.rectTransform, false);
		}
    }
}
