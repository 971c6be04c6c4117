/*
 * Popup that offers to rush the current player airplane's flight. Activation subscribes to the
 * per-second tick and fills in pilot and crew names, portraits and energy rows. It also formats
 * the incident-chance text. Deactivation unsubscribes and stops the pulsing energy icons. The
 * activate button logs the remaining flight time, asks the player model to rush, broadcasts
 * success or failure, then closes.
 */
using System.Collections.Generic;
using Zendenor.Events;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{

	public class RushPopupContent : BasePopupContent
	{
		public Text pilotNameLabel;
		public Text crewNameLabel;
		public Image pilotImage;
		public Transform pilotEnergyContainer;
		public Image crewImage;
		public Transform crewEnergyContainer;
		public Sprite EnabledEnergySprite;
		public Sprite DisabledEnerySprite;
		public Text label;

		[InjectAttribute]
		private GameConfigVO gameConfig;
		[InjectAttribute]
		private global::AirlineTycoon.AnalyticsManager analyticsManager = null;
		[InjectAttribute]
		private PlayerModel playerModel = null;
		[InjectAttribute]
		protected EventsManager eventsManager = null;
		[InjectAttribute]
		private TimeManager timeManager = null;
		[InjectAttribute]
		private AirlineTycoonConfig config = null;

		/// <summary>
		/// Holds every icon that was given a looping scale tween, so Deactivate can kill those
		/// tweens and reset the icons' scale.
		/// </summary>
		private List<RectTransform> energyIcons = new List<RectTransform>();
		public override void Activate()
		{
			timeManager.SecondElapsed += OnSecondElapsed;
			
            var airplane = playerModel.GetCurrentPlayerAirplane();
            pilotNameLabel.text = airplane.Pilot.Staff.Name.ToLocalizedString();
		    crewNameLabel.text = airplane.Crew.Staff.Name.ToLocalizedString();
            // Each staff Id string is parsed into an index into staffSprites. A non-numeric Id
            // makes int.Parse throw.
            pilotImage.sprite = config.staffSprites[int.Parse(airplane.Pilot.Staff.Id)];
		    crewImage.sprite = config.staffSprites[int.Parse(airplane.Crew.Staff.Id)];
            SetEnergyValue(pilotEnergyContainer, (int)airplane.Pilot.Energy, airplane.Pilot.MaxEnergy);
            SetEnergyValue(crewEnergyContainer, (int)airplane.Crew.Energy, airplane.Crew.MaxEnergy);
            label.text = string.Format("ATM_GENERAL_PANEL_56".ToLocalizedString(), playerModel.RushChanceOfIncident);
		}

		/// <summary>
		/// Walks the container's child icons in order and lowers both counters by one per icon.
		/// Icons within the maximum are shown, lit while energy remains; icons past the maximum are
		/// hidden. Example: energy 2, max 3, five icons gives lit, lit, dim, hidden, hidden. The
		/// second icon, where energy reaches 1, is the last lit one and gets the endless yoyo
		/// pulse.
		/// </summary>
		private void SetEnergyValue(Transform EnergyContainer, int energyPoints, int maxEnergyPoints)
        {
            if (EnergyContainer != null)
            {
                foreach (Transform icon in EnergyContainer)
                {
                    if (maxEnergyPoints > 0)
                    {
                        var image = icon.GetComponent<Image>();
                        if (energyPoints > 0)
                        {
                            image.sprite = EnabledEnergySprite;
                            if (energyPoints == 1)
                            {
                                energyIcons.Add(image.rectTransform);
                                image.rectTransform.DOScale(1.2f, 0.3f).SetLoops(-1, LoopType.Yoyo);
                            }
                        }
                        else
                            image.sprite = DisabledEnerySprite;
                        image.gameObject.SetActive(true);
                    }
                    else
                        icon.gameObject.SetActive(false);
                    energyPoints--;
                    maxEnergyPoints--;
                }
            }
        }

		public override void Deactivate()
		{
			timeManager.SecondElapsed -= OnSecondElapsed;
			foreach (var icon in energyIcons)
			{
				// DOScale tweens target the transform, so killing by transform stops the loop. The
				// scale is reset because the kill leaves it wherever the pulse was.
				DOTween.Kill(icon);
				icon.localScale = Vector3.one;
			}
			energyIcons.Clear();
		}

		private void OnSecondElapsed()
		{
            var airplane = playerModel.GetCurrentPlayerAirplane();
            // Closes by itself once there is nothing left to rush: no airplane, no flight, or one
            // second or less remaining.
            if (airplane == null || airplane.Flight == null || airplane.Flight.RemainingTime <= 1)
            {
                Close();
            }
		}

        public void OnActivateButtonPressed()
        {
            var airplane = playerModel.GetCurrentPlayerAirplane();
			analyticsManager.LogFlightRush(airplane.Flight.RemainingTime);
            if (playerModel.RushPlayerAirplane())
                ShowSuccess();
            else
                ShowFail();
            Close();
        }

        private void ShowFail()
        {
            eventsManager.Broacast(EventList.RUSH_FAIL, this);
        }

        private void ShowSuccess()
        {
            eventsManager.Broacast(EventList.RUSH_SUCCESS, this);
        }

        private void Close()
        {
            eventsManager.Broacast(EventList.CLOSE_POPUP, this);
        }
	}
}
