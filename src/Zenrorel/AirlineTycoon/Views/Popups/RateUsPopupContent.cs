/*
 * Rate-the-game popup. While open it shows victory particles on the HUD, and it plays two sounds
 * when activated. Its button closes the popup, sets GameIsRated and opens the Google Play store
 * URL from AirlineTycoonManager.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.HUD;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
    public class RateUsPopupContent : BasePopupContent
    {
		[InjectAttribute]
		private EventsManager eventsManager = null;
		[InjectAttribute]
		private PlayerModel playerModel = null;
		[InjectAttribute]
		private AudioManager audioManager = null;
		[InjectAttribute]
		private HUDMediator hud = null;

        public override void Activate()
        {
			hud.ShowVictoryParticles(true);
			audioManager.PlaySound (SoundList.ATM_SFX_LEVEL_UNLOCK);
			audioManager.PlaySound (SoundList.ATM_SFX_RATE_APP);
        }

        public override void Deactivate()
        {
			hud.ShowVictoryParticles(false);
            // This runs on every deactivation, whether or not the player rated. It stores the
            // current UTC seconds cast to int as the last time the popup was shown.
            playerModel.LastRateUsPopupTime = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
        }

        public void OnButtonPressed()
        {
            Close();
            playerModel.GameIsRated = true;

			string storeUrl = AirlineTycoonManager.storeUrlGooglePlay;
            Application.OpenURL(storeUrl);
        }

        private void Close()
        {
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
        }
    }

}
