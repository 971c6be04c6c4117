/*
 * Takes the player through configuring a flight: boarding, then itinerary, then staff. Each back
 * button returns one step, and the boarding back button closes the group. The flight confirmed on
 * the itinerary panel is stored and, once the staff panel confirms, handed to the player model to
 * start. Success logs analytics and closes the group, errors show a system message, and a currency
 * shortfall opens a resources-conversion popup and waits for a conversion-success event to try
 * again.
 */
using AirlineTycoon;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class PlaneConfigurationPanelGroup : BasePanelGroup
    {
        #region Inner members

        [Inject]
        AnalyticsManager analyticsManager;
        [Inject]
        private PlaneBoardingPanel planeBoardingPanel;
        [Inject]
        private PlaneStaffPanel planeStaffPanel;
        [Inject]
        private ItinaryPanel itinaryPanel;
        [Inject]
        private PlayerModel playerModel;

        /// <summary>
        /// Set only by OnShowStaff; TakeOff passes it to StartFlight, so it holds the flight from
        /// the last itinerary confirmation.
        /// </summary>
        private FlightVO selectedFlightVO;

        #endregion

        /// <summary>
        /// The itinerary warmup runs after base.Setup, once per Setup call.
        /// </summary>
        public override void Setup() {
            base.Setup();

            itinaryPanel.Warmup();
        }

        /// <summary>
        /// Registration order matches the first SWITCH_PANEL value each handler sends: boarding 0,
        /// itinerary 1, staff 2.
        /// </summary>
        protected override void RegisterPanels()
        {
            Panels.Add(planeBoardingPanel);
            Panels.Add(itinaryPanel);
            Panels.Add(planeStaffPanel);
        }

        protected override void RegisterActions()
        {
            itinaryPanel.OnNext += OnShowStaff;
            itinaryPanel.OnBack += OnShowBoarding;
            planeBoardingPanel.OnNext += OnShowItinary;
            planeBoardingPanel.OnBack += OnClose;
            planeStaffPanel.OnNext += OnPlaneReadyToTakeOff;
            planeStaffPanel.OnBack += OnShowItinary;
        }

        protected override void UnregisterActions()
        {
            itinaryPanel.OnNext -= OnShowStaff;
            itinaryPanel.OnBack -= OnShowBoarding;
            planeBoardingPanel.OnNext -= OnShowItinary;
            planeBoardingPanel.OnBack -= OnClose;
            planeStaffPanel.OnNext -= OnPlaneReadyToTakeOff;
            planeStaffPanel.OnBack -= OnShowItinary;
            // Dropping the conversion listener here means a conversion that finishes after
            // unregistration does not retry a takeoff from this group.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
        }

        void OnBackToStaff()
        {
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        void OnClose()
        {
            eventsManager.Broacast(
                EventList.CLOSE_PANEL,
                this);
        }

        /// <summary>
        /// Reached both from boarding Next and from staff Back.
        /// </summary>
        void OnShowItinary()
        {
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        void OnShowStaff(FlightVO vo)
        {
            selectedFlightVO = vo;

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(2, 0));
        }

        void OnShowBoarding()
        {
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(0, 0));
        }

        void OnPlaneConfigPanelClose()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }

        void OnPlaneReadyToTakeOff()
        {
            TakeOff();
        }

        /// <summary>
        /// Also runs again from OnResourcesConvertSuccess with the same selectedFlightVO.
        /// </summary>
        void TakeOff() {
            ServiceResult result = playerModel.StartFlight(selectedFlightVO);
            switch (result) {
                case ServiceResult.Success:
                    // The airplane id is read from the player's current airplane only after
                    // StartFlight has succeeded.
                    analyticsManager.LogFlightStart(playerModel.GetCurrentPlayerAirplane().Airplane.Id);
                    OnPlaneConfigPanelClose();
                    break;
                case ServiceResult.CityUnavailable:
                    eventsManager.Broacast(
                        EventList.DISPLAY_SYSTEM_MESSAGE,
                        this,
                        new SystemMessageEventArgs(
                            "City Error",
                            SystemMessageEventArgs.MessageType.Negative));
                    break;
                case ServiceResult.UnkownError:
                    eventsManager.Broacast(
                        EventList.DISPLAY_SYSTEM_MESSAGE,
                        this,
                        new SystemMessageEventArgs(
                            AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_2"),
                            SystemMessageEventArgs.MessageType.Negative));
                    break;
                case ServiceResult.NotEnoughCurrency:
                    eventsManager.Broacast(
                        EventList.SHOW_POPUP,
                        this,
                        new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_46"), true));
                    // Removing before adding keeps the same handler from stacking when the
                    // currency shortfall repeats.
                    eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    break;
                // Any other result does nothing: the panels stay as they are and no message
                // appears.
                default:
                    break;
            }
        }

        /// <summary>
        /// Works once per subscription: the handler removes itself before retrying, and if the
        /// retry again lacks currency, TakeOff subscribes it again.
        /// </summary>
        void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2) {
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);

            TakeOff();
        }
    }
}
