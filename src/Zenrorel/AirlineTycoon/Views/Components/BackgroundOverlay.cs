/*
 * Fades a background image between transparent and 0.7 alpha over 0.2 s. Hide keeps its sequence
 * so that a later Show can kill it before its completion deactivates the image; Init starts the
 * overlay hidden.
 */
using UnityEngine;
using Zenrorel.AirlineTycoon;
using Zendenor.Core;
using UnityEngine.UI;
using DG.Tweening;

namespace Zenrorel.AirlineTycoon.Views.Components
{
    public class BackgroundOverlay : ZendenorBaseMonoBehaviour, IBackgroundOverlay
    {
        public Image bg;

        Sequence hideSequence;

        GameObject IBackgroundOverlay.gameObject
        {
            get
            {
                return base.gameObject;
            }
        }

        public void Init()
        {
            Hide();
        }

        public void Show()
        {
            // Killing it stops the completion callback from deactivating the image after the
            // overlay has been shown again.
            if (hideSequence != null)
                hideSequence.Kill();

            var s = DOTween.Sequence();
            s.Append(bg.DOFade(0.7f, 0.2f).SetEase(Ease.Linear));
            bg.gameObject.SetActive(true);
        }

        public void Hide()
        {
            var s = DOTween.Sequence();
            s.Append(bg.DOFade(0, 0.2f).SetEase(Ease.Linear));
            s.OnComplete(OnOverlayHideComplete);
            hideSequence = s;
        }


        void OnOverlayHideComplete()
        {
            bg.gameObject.SetActive(false);
        }
    }
}
