/*
 * Drives a rewarded-video gift button. Each second it checks the player's ad cooldown: while time
 * remains it shows a disabled button with a countdown, and at zero it shows a pulsing, shaking
 * button. A tap opens a confirm-ads popup when the gift is ready and ads are available; otherwise
 * it broadcasts a negative system message. The giftAvailable flag, set only by Activate and
 * Deactivate, is shared by the tick handler, the tap handler and the icon animation.
 */
using Zendenor.Core;
using Zendenor.Events;
using Zendenor.Services;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Popups;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components {
	public class VideoGiftIcon : ZendenorBaseMonoBehaviour {
		public Text GiftRemainingTimeLabel;
		public GameObject textBox;
		public GameObject activatedButton;
		public GameObject deactivatedButton;
		public Image icon;

		[Inject] protected IAdsManager adsManager;
		[Inject] PlayerModel playerModel;
		[Inject] TimeManager timeManager;
		[Inject] EventsManager eventsManager;
		[Inject] AirlineTycoonManager gameManager;
		[Inject] ConfirmAdsPopupContent confirmAdsPopupContent;

		bool giftAvailable;
		Sequence shakeSequence;

		[PostInject]
		void Init() 
		{
			// Connectivity is checked only here: without internet the whole icon is hidden and
			// never subscribes to the tick.
			if(gameManager.IsInternetAvailable())
			{
				Deactivate();
				timeManager.SecondElapsed += OnTick;
			}else{
				gameObject.SetActive(false);
			}
		}

		void Activate() {
			giftAvailable = true;
			UpdateIcon();
			activatedButton.SetActive(true);
			deactivatedButton.SetActive(false);
			textBox.SetActive(false);
		}

		void Deactivate() {
			giftAvailable = false;
			UpdateIcon();
			activatedButton.SetActive(false);
			deactivatedButton.SetActive(true);
			textBox.SetActive(true);
			GiftRemainingTimeLabel.text = ((double)playerModel.WelcomeScreenAdRemainingTime).ToTimeString();
		}

		public void OnVideoGift() {
			if(gameManager.IsInternetAvailable() && adsManager.IsRewardedVideoAdsAvailable()) // If the video ads ar available
			{
				if(giftAvailable)
				{
					// The mode is set on the injected popup content before SHOW_POPUP is
					// broadcast, so the popup opens already in plane-part mode.
					confirmAdsPopupContent.SetMode(ConfirmAdsPopupContent.VideoAdsMode.PlanePart);
					eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.CONFIRM_ADS,"ATM_GENERAL_PANEL_101".ToLocalizedString(),true));
				}
				else
				{
					eventsManager.Broacast( EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_31".ToLocalizedString(),SystemMessageEventArgs.MessageType.Negative));
				}
			}
			else
			{
				eventsManager.Broacast( EventList.DISPLAY_SYSTEM_MESSAGE , this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_16".ToLocalizedString(),SystemMessageEventArgs.MessageType.Negative));
			}

		}

		void UpdateIcon() {
			bool prev = giftAvailable;
			// Old tweens on the icon and the shake loop are killed first so repeated calls never
			// stack animations; when the gift is unavailable nothing restarts and the icon stays
			// hidden.
			DOTween.Kill(icon, false);
			DOTween.Kill(icon.transform, false);
			icon.gameObject.SetActive(prev);
			
			shakeSequence.Kill(false);
			if(prev) {
				shakeSequence = DOTween.Sequence().Append(activatedButton.transform.DOScale(Vector3.one, 1.0f)).Append(activatedButton.transform.DOShakeRotation(0.1f, new Vector3(0, 0, -20), 20, 90)).Append(activatedButton.transform.DOShakeRotation(0.1f, new Vector3(0, 0, 20), 20, 90)).SetLoops(-1, LoopType.Yoyo);
				icon.color = Color.white;
				icon.transform.localScale = Vector3.one;

				icon.transform.DOScale(0.8f, 1.0f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
				icon.DOFade(0.2f, 1.0f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
			} 
		}

		/// <summary>
		/// Deactivate runs on every tick while time remains, which refreshes the countdown label
		/// each second; Activate runs once, guarded by giftAvailable, so the loops are not
		/// restarted every tick.
		/// </summary>
		void OnTick() {
			if (playerModel.WelcomeScreenAdRemainingTime > 0) {
				Deactivate();
			} else if (!giftAvailable) {
				Activate();
			}
		}
	}
}
