/*
 * Shows a timed notice: Setup fills the label text and the background color, then Play holds the
 * notice for two seconds, fades it out over 0.4 seconds and raises FadeComplete.
 */
using System;
using Zendenor.Core;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.Components {
	public class SystemMessage : ZendenorBaseMonoBehaviour {
		public Text label;
		public Image background;
		public CanvasGroup canvasGroup;

		public Action FadeComplete;

		public void Play() {
			Sequence s  = DOTween.Sequence();

			s.Append(canvasGroup.DOFade(0.0f, 0.4f).SetDelay(2).SetEase(Ease.InSine)).OnComplete(OnFadeComplete);
		}

		void OnFadeComplete() {
			if(FadeComplete != null) {
				FadeComplete();
			}
		}

		public void Setup(string text, Color c) {
			label.text = text;
			background.color = c;
		}
	}
}
