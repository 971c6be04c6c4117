/*
 * Offers a rewarded video ad for either a currency reward or a plane part, with the kind chosen
 * through SetMode before the popup is shown. Activate resets the icons, generates the reward for
 * the current mode and shows the confirm button. Pressing open mutes audio and asks the ads
 * manager for a rewarded video. OnAdComplete preloads the next ad and unmutes, then either reveals
 * the bank button with the reward or closes the popup. The bank button claims the reward only if
 * the ad succeeded, plays a HUD effect and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Zendenor.Services;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zendenor.Events;
using Zenject;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Views.HUD;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public class ConfirmAdsPopupContent : BasePopupContent
	{
		public enum VideoAdsMode
		{
			Currency,
			PlanePart
		}
		
		#region Unity properties
		public GameObject currencyMiniIcons;
		public GameObject partMiniIcons;
		public Text infoLabel;
		public PriceComponent bankLabel;
		public GameObject claimLabel;
		public GameObject confirmButton;
		public GameObject bankButton;
		public GameObject buckIcon;
		public GameObject coinIcon;
		public GameObject giftCurrencyIcon;
		public GameObject giftPartIcon;

		public Image partIcon;
		#endregion
		
		#region Injected properties
		[Inject] private HUDMediator hud = null;
		[Inject] private PlayerModel playerModel = null;
		[Inject] protected IAdsManager adsManager = null;
		[Inject] private AudioManager audioManager = null;
		[Inject] private EventsManager eventsManager = null;
		[Inject] private global::AirlineTycoon.AnalyticsManager analyticsManager = null;
		[Inject] private AirlineTycoonManager gameManager = null;

		[Inject] private AirlineTycoonConfig config = null;
		#endregion
		
		#region Private properties
		/// <summary>
		/// While true, open presses are ignored, so only one ad request is pending at a time.
		/// </summary>
		private bool adShowing;

		/// <summary>
		/// Result of the last ad; the bank button claims the reward only while this is true.
		/// </summary>
		private bool success;

		private IList<int> reward;
		private PartVO rewardPart;

		private VideoAdsMode mode;
		#endregion
		
		#region BasePopupContent overrides
		public override void Activate()
		{
			this.adShowing = false;

			this.giftPartIcon.SetActive(false);
			this.giftCurrencyIcon.SetActive(false);
			this.buckIcon.SetActive(false);
			this.coinIcon.SetActive(false);
			this.partIcon.gameObject.SetActive(false);
			
			this.currencyMiniIcons.SetActive(false);
			this.partMiniIcons.SetActive(false);

			// The reward is generated here from the mode, so SetMode must have run before the
			// popup was shown.
			if (mode == VideoAdsMode.Currency)
			{
				this.currencyMiniIcons.SetActive(true);
				this.partMiniIcons.SetActive(false);

				this.giftCurrencyIcon.SetActive(true);

				// The first entry of this list later chooses between the buck and coin icons and
				// between the two HUD effects.
				reward = playerModel.GenerateVideoReward();

				bankLabel.SetPrice(reward, config.currencySprites, canBeFree:true);

				infoLabel.text = AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_102");
			}
			else if(mode == VideoAdsMode.PlanePart)
			{
				this.currencyMiniIcons.SetActive(false);
				this.partMiniIcons.SetActive(true);

				this.giftPartIcon.SetActive(true);
				
				rewardPart = playerModel.GenerateWelcomeScreenAdReward();

				// The part id is parsed as an index into partsSprites, so it must be a whole
				// number within that array's range.
				partIcon.sprite = config.partsSprites[int.Parse(rewardPart.Id)];
				partIcon.SetNativeSize();

				infoLabel.text = AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_166");
			}

			this.bankButton.SetActive(false);
			this.confirmButton.SetActive(true);
		}

		public override void Deactivate()
		{
			this.adShowing = false;
		}
		#endregion
		
		public void SetMode(VideoAdsMode mode)
		{
			this.mode = mode;
		}

		public void OnOpenButtonPressed()
		{
			if (!adShowing)
			{
				this.adShowing = true;

				confirmButton.SetActive(false);
				audioManager.MuteAudio();
				
				// The ads manager calls OnAdComplete back when the video ends.
				adsManager.ShowRewardedVideoAds(OnAdComplete);
			}
		}

		public void OneBankButtonPressed()
		{
			if (success)
			{
				if (mode == VideoAdsMode.Currency)
				{
					playerModel.ClaimVideoReward();
					
					// A positive first reward entry takes the hard-currency effect; otherwise only
					// the soft-currency particle position is set.
					if (reward[0] > 0)
						hud.PlayHardCurrencyParticleEffect(bankButton.transform.position);
					else
						hud.SetSoftCurrencyParticlePosition(bankButton.transform.position);
				}
				else
				{
					playerModel.ClaimWelcomeScreenAdReward();
					
					hud.PlayPartAnim(partIcon.transform.position, partIcon.sprite);
				}
			}

            Close();
		}
		
		private void OnAdComplete(bool success)
		{
			// Another ad is preloaded whatever the outcome of this one.
			this.adsManager.PreloadRewardedVideoAds();

			this.success = success;
			this.adShowing = false;
			audioManager.UnmuteAudio();

			if (success)
			{
				analyticsManager.LogAdWatched();
				this.bankButton.SetActive(true);
				
				infoLabel.text = AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_103");

				// Broadcast only when the ad succeeded, before the reward is shown with the bank
				// button.
				this.eventsManager.Broacast(EventList.HIDE_POPUP_CLOSE, this);
				this.giftPartIcon.SetActive(false);
				this.giftCurrencyIcon.SetActive(false);

				if (mode == VideoAdsMode.Currency)
				{
					this.claimLabel.SetActive(false);
					this.bankLabel.gameObject.SetActive(true);
					
					if (reward[0] > 0)
					{
						buckIcon.SetActive(true);
						coinIcon.SetActive(false);
					}
					else
					{
						coinIcon.SetActive(true);
						buckIcon.SetActive(false);
					}
					
					this.currencyMiniIcons.SetActive(true);
					this.partMiniIcons.SetActive(false);
				}
				else if(mode == VideoAdsMode.PlanePart)
				{
					this.claimLabel.SetActive(true);
					this.bankLabel.gameObject.SetActive(false);
					this.partIcon.gameObject.SetActive(true);
					
					this.currencyMiniIcons.SetActive(false);
					this.partMiniIcons.SetActive(true);

				}
			}
			else
			{
                // A failed or skipped ad closes the popup without granting anything.
                analyticsManager.LogAdSkipped();
				Close();
			}
		}

		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
