/*
 * Shows the current player airplane's three cabin services (icon, quality, cost), the plane's
 * total quality and cost, and its assigned crew and pilot. It also passes the panel's button
 * presses to Action callbacks set by the panel's owner. Show rebuilds every widget from
 * PlayerModel, so the panel keeps no copy of the plane's state, and changes made elsewhere appear
 * only on the next Show. The boost, staff and close buttons only raise their callback when one is
 * set. The next button raises OnShowItinary only when both a pilot and a crew are assigned;
 * otherwise it broadcasts a negative system message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using GameSparks.Core;
using System.Collections.Generic;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Events;

namespace Zenrorel.AirlineTycoon.Views.Panels {
    public class PlaneConfigPanel : BasePanel {
        public Action OnClose;
        public Action OnChangeCrew;
        public Action OnChangePilot;
        public Action OnShowItinary;

        /// <summary>
        /// Callback trigerred when the player wants to boost the QoS of the specified service
        /// </summary>
        public Action<ItemTarget> OnBoostServices;

        public CrewListItem crewListItem;
        public CrewListItem pilotListItem;
        public Image seatsIcon;
        public Text seatsQualityLabel;
        public PriceComponent seatsQualityCost;
        public Image foodIcon;
        public Text foodQualityLabel;
        public PriceComponent foodQualityCost;
        public Image mediaIcon;
        public Text mediaQualityLabel;
        public PriceComponent mediaQualityCost;
        public Text totalQualityLabel;
        public PriceComponent totalCostPriceComponent;
        /// <summary>
        /// Zenject fills these injected fields; Refresh and ShowItinaryPanel read them, so
        /// injection must finish before Show is called.
        /// </summary>
        [Inject]
        private PlayerModel playerModel;
        [Inject]
        private Zendenor.Events.EventsManager eventsManager;


        [Inject]
        private AirlineTycoonConfig config;


        public override void Show() {

            base.Show();

            // Runs after base.Show on every opening, so the widgets always match the current
            // airplane.
            Refresh();

        }

        private void Refresh() {

            log.Debug(this + " Refresh");

            // Placeholder used only for display when no crew or pilot is set. Its Id "0" is the
            // same value ShowItinaryPanel treats as unassigned.
            StaffVO emptyStaffVO = new StaffVO() {
                    Id = "0",
                    Type = 0,
                    Name = "ATM_GENERAL_STAFF_UNASSIGNED",
                    Cost = new List<int>() { 0, 0 },
                    COSTlvl = new List<int>() { 0 },
                    XPlvl = new List<int>() { 0 },
                    QLTYlvl = new List<int>() { 0 },
                    ENERGYlvl = new List<int>() { 0 }
            };

            PlayerAirplaneVO planeVO = playerModel.GetCurrentPlayerAirplane();

            // Service Ids are numeric strings mapped to zero-based sprite indexes: Id "3" picks
            // servicesSprites[2]. An Id of "0", or one above the array length, falls outside the
            // array.
            Sprite seatsSprite = config.servicesSprites[int.Parse(planeVO.Services[AirplaneServiceType.Seats].Service.Id) - 1];
            Sprite foodSprite = config.servicesSprites[int.Parse(planeVO.Services[AirplaneServiceType.Food].Service.Id) - 1];
            Sprite mediaSprite = config.servicesSprites[int.Parse(planeVO.Services[AirplaneServiceType.Medias].Service.Id) - 1];

            seatsIcon.sprite = seatsSprite;
            foodIcon.sprite = foodSprite;
            mediaIcon.sprite = mediaSprite;

            // Quality values go through the same formatter that is used for prices.
            seatsQualityLabel.text = planeVO.Services[AirplaneServiceType.Seats].TotalQuality.ToFormattedPrice();
            foodQualityLabel.text = planeVO.Services[AirplaneServiceType.Food].TotalQuality.ToFormattedPrice();
            mediaQualityLabel.text = planeVO.Services[AirplaneServiceType.Medias].TotalQuality.ToFormattedPrice();

            seatsQualityCost.SetPrice(planeVO.ServicesCosts[AirplaneServiceType.Seats], config.currencySprites, true);
            foodQualityCost.SetPrice(planeVO.ServicesCosts[AirplaneServiceType.Food], config.currencySprites, true);
            mediaQualityCost.SetPrice(planeVO.ServicesCosts[AirplaneServiceType.Medias], config.currencySprites, true);

            totalQualityLabel.text = planeVO.TotalQuality.ToFormattedPrice();
            totalCostPriceComponent.SetPrice(planeVO.TotalCost, config.currencySprites, true);

            // A null crew or pilot is replaced by a new info object that wraps the placeholder,
            // with zeroed stats and Available status, so each list item always gets a value.
            crewListItem.InitWithoutMode(planeVO.Crew == null ? new PlayerStaffInfosVO(emptyStaffVO, 0, 0, 0f, 0, 0, StaffStatus.Available) : planeVO.Crew);
            pilotListItem.InitWithoutMode(planeVO.Pilot == null ? new PlayerStaffInfosVO(emptyStaffVO, 0, 0, 0f, 0, 0, StaffStatus.Available) : planeVO.Pilot);
        }

        private void Close() {

            // The null check lets the panel work with no listener attached. The other forwarding
            // methods below follow the same pattern.
            if (OnClose != null) {
                OnClose();
            }
        }

        private void ChangeCrewPanel() {


            if (OnChangeCrew != null) {
                OnChangeCrew();
            }
        }

        private void ChangePilotPanel() {


            if (OnChangePilot != null) {
                OnChangePilot();
            }
        }

        private void BoostServices(ItemTarget type) {

            if (OnBoostServices != null) {
                OnBoostServices(type);
            }
        }

        public void OnCloseButton() {
            this.Close();
        }

        public void OnNextButton() {

            ShowItinaryPanel();
        }

        public void OnChangePilotButton() {

            ChangePilotPanel();
        }

        public void OnChangeCrewButton() {

            ChangeCrewPanel();
        }

        /// <summary>
        /// Each boost handler fixes the ItemTarget, so one shared raiser serves all three services.
        /// </summary>
        public void OnBoostSeats() {

            BoostServices(ItemTarget.Seats);
        }

        public void OnBoostFood() {

            BoostServices(ItemTarget.Food);
        }

        public void OnBoostMedia() {

            BoostServices(ItemTarget.Medias);
        }


        public void ShowItinaryPanel() {


            PlayerAirplaneVO airplane = playerModel.GetCurrentPlayerAirplane();

            // Null checks come first, so Staff.Id is never read on a missing info. A staff whose
            // Id is "0" counts as unassigned.
            if (airplane.Pilot != null && airplane.Pilot.Staff.Id != "0" && airplane.Crew != null && airplane.Crew.Staff.Id != "0") {

                if (OnShowItinary != null) {
                    OnShowItinary();
                }

            } else {
                // In this case OnShowItinary is not raised, and the player sees a localized
                // negative alert instead.
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_2".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }
    }
}
