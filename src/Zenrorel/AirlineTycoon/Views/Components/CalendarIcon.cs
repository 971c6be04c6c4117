/*
 * A daily reward button with a countdown. After injection it ticks every second if internet is
 * available, and hides itself otherwise. Each tick switches between the countdown state and the
 * ready state based on the player's remaining time. OnGift asks for the daily reward panel, or
 * broadcasts a negative system message when the calendar isn't displayable.
 */
using Zendenor.Core;
using UnityEngine;
using Zendenor.Events;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.Events;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Managers;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class CalendarIcon : ZendenorBaseMonoBehaviour
	{
        [Inject]
        private Zenrorel.AirlineTycoon.Models.PlayerModel playerModel;

        [Inject]
        private TimeManager timeManager;

        [Inject]
        EventsManager eventsManager;


		[Inject]
		AirlineTycoonManager gameManager;

		public Text remainingTimeLabel;
        public GameObject textBox;
        public GameObject activatedButton;
        public GameObject deactivatedButton;

        /// <summary>
        /// Runs after injection, once gameManager and timeManager are set.
        /// </summary>
        [PostInject]
        void Init()
        {
			if (gameManager.IsInternetAvailable ())
			{
				timeManager.SecondElapsed += OnTick;
			}
			else
			{
				gameObject.SetActive(false);
			}
        }

        public void OnGift()
        {
            if (playerModel.IsCalendarDisplayable)
            {
                eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.DAILY_REWARD, "ATM_GENERAL_PANEL_167", true));
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_31".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }

        void OnTick()
        {
            var seconds = playerModel.NextRewardRemaingTime;

            // Any remaining time shows the inactive button with the formatted countdown. Zero or
            // less shows the active button and hides the text box.
            if (seconds > 0)
            {
                activatedButton.SetActive(false);
                deactivatedButton.SetActive(true);
                textBox.SetActive(true);
                remainingTimeLabel.text = seconds.ToTimeString();
            }
            else
            {
                activatedButton.SetActive(true);
                deactivatedButton.SetActive(false);
                textBox.SetActive(false);
            }
        }

	}
}
