/*
 * Shows the map of the player's airports and routes, and checks a chosen destination before a
 * flight starts. When the player taps an airport, that city's flight info is loaded into
 * selectedDestination, drawn, and shown in the destination item with any city event. The take-off
 * button checks the city's status, level lock and free terminals, then opens a popup, shows an
 * error message, or calls OnNext. A confirmed route purchase runs the take-off check again. A
 * per-second tick refreshes airports and event timers. Deactivate clears the map and the
 * selection.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

using Zenrorel.AirlineTycoon.Views.Components;
using UnityEngine.UI;
using AirlineTycoon;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    /// <summary>
    /// The panel that display a map with all airports related to the current player
    /// </summary>
	public class ItinaryPanel : BasePanel
    {

        /// <summary>
        /// Triggered when panel needs to be closed
        /// </summary>
        public Action OnClose;
        /// <summary>
        /// Triggered when we want to go to the next panel
        /// </summary>
        public Action<FlightVO> OnNext;

        //The map with all airports
        public MapComponent map;
        //The targeted destination info object
        public DestinationListItem destinationListItem;

        //All event background sprites
        public Sprite[] eventSprites;

        public Image eventBackground;
        public Text eventNameLabel;

        [Inject]
        private PlayerModel playerModel;
        [Inject]
        private TimeManager timeManager;
        [Inject]
        private EventsManager eventsManager;

        [Inject]
        private AirlineTycoonConfig config;

        /// <summary>
        /// Null until an airport with flight info is tapped. It is cleared in Deactivate and
        /// fetched again from the model in Show.
        /// </summary>
        private FlightVO selectedDestination;



        public ItinaryPanel()
        {
        }


        /// <summary>
        /// Closes the panel
        /// </summary>
        private void Close()
        {
            if (OnClose != null)
            {
                OnClose();
            }
        }

        /// <summary>
        /// Triggers the OnNext event
        /// </summary>
        /// <param name="vo"></param>
        private void Next(FlightVO vo)
        {
            if (OnNext != null)
            {
                OnNext(vo);
            }
        }

        
        /// <summary>
        /// Event triggered when the close button is pressed
        /// </summary>
        public void OnCloseButton()
        {
            Close();
        }

        /// <summary>
        /// Event triggered when the route has been bought
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void OnBuyRoute(object arg1, EventsManagerArgs arg2)
        {
            // After BUY_ROUTE_CONFIRMED, the take-off check runs again for the same selection.
            OnTakeOffButton();
        }

        /// <summary>
        /// Event triggered when the take off button is pressed
        /// </summary>
        public void OnTakeOffButton()
        {
            if (selectedDestination != null)
            {
                // Any status not listed here does nothing.
                switch (selectedDestination.TargetCityInfos.Status)
                {
                    case CityStatus.NotUseable:
                        eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_33".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
                        break;
                    case CityStatus.Locked:
                        // For example, if a city unlocks after level 5 and the player is at level
                        // 3, the required level is shown. At level 5 or above, the city id is
                        // stored on the model and the airport purchase popup opens instead.
                        if (selectedDestination.TargetCityInfos.City.UnlockAfterLevel > playerModel.Level)
                        {
                            string message = string.Format("ATM_GENERAL_PANEL_117".ToLocalizedString(), selectedDestination.TargetCityInfos.City.UnlockAfterLevel);
                            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(message, SystemMessageEventArgs.MessageType.Negative));
                        }
                        else
                        {
                            playerModel.SelectedCityId = selectedDestination.TargetCityInfos.City.Id;
                            eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.PURCHASE_AIRPORT, string.Format("ATM_GENERAL_PANEL_136".ToLocalizedString(), selectedDestination.TargetCityInfos.City.Name.ToLocalizedString())));
                        }
                        break;
                    case CityStatus.Useable:
                        // Take-off needs a free terminal. For example, 2 airplanes at a city with
                        // 3 terminals goes on to OnNext, but 3 airplanes at 3 terminals shows the
                        // terminal-full message.
                        if (selectedDestination.TargetCityInfos.PlayerAirplanes.Count < selectedDestination.TargetCityInfos.Terminals)
                        {
                            Next(selectedDestination);
                        }
                        else
                        {
                            analyticsManager.LogTerminalFullError();
                            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_25".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
                        }
                        break;
                }
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_15".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }

        /// <summary>
        /// Display all airports and route for the current player
        /// </summary>
        public void Warmup()
        {
            IList<CityInfosVO> citiesInfos = playerModel.GetCitiesInfos();
            map.Init(citiesInfos);
            // The range drawn comes from the player's current airplane.
            map.ShowRangeforAirplane(playerModel.GetCurrentPlayerAirplane());

            IList<PlayerAirplaneVO> playerAirplanes = playerModel.GetPlayerAirplanes();

            map.DrawRoutes(playerAirplanes, false);
        }

        /// <summary>
        /// Activates the panel and all its events
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            eventsManager.AddListener(EventList.BUY_ROUTE_CONFIRMED, OnBuyRoute);
            Warmup();
            map.AirportSelect += OnAirportPressed;
            timeManager.SecondElapsed += OnSecondElapsed;
        }

        public override void Show()
        {
            base.Show();
            // GetCurrentPlayerAirplane must return a non-null airplane with city info, or
            // centering the map throws.
            map.CenterOnAirport(playerModel.GetCurrentPlayerAirplane().CurrentCityInfos.City);
            if (selectedDestination != null)
            {
                // The flight info is fetched again by city id, so changes made while the panel was
                // hidden, such as a bought airport, show on return. It may become null if the
                // model no longer gives a flight for that city.
                selectedDestination = playerModel.GetFlightInfosForCity(selectedDestination.TargetCityInfos.City.Id);
            }
            RefreshFlightInfoView();
        }

        /// <summary>
        /// Deactivates the panel and all its events
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();
            eventsManager.RemoveListener(EventList.BUY_ROUTE_CONFIRMED, OnBuyRoute);
            map.AirportSelect -= OnAirportPressed;
            map.Clear();
            // Clearing the selection here means the next activation starts with no destination
            // until a new airport is tapped.
            selectedDestination = null;
            timeManager.SecondElapsed -= OnSecondElapsed;
        }

        private void OnSecondElapsed()
        {
            map.RefreshAirports();
            RefreshFlightInfoView();
        }

        /// <summary>
        /// Event triggered when an airport is selected
        /// </summary>
        /// <param name="obj"></param>
        private void OnAirportPressed(MapAirport obj)
        {
            // The player's current city cannot be a destination, so tapping it only writes a log
            // line.
            if (obj.Data.City.Id == playerModel.GetCurrentPlayerAirplane().CurrentCityInfos.Id)
            {
                Debug.Log(this + " Current City");
                return;
            }

            // A null result means no flight exists to that city. The previous selection is then
            // kept and an error message is shown.
            FlightVO flightInfosVO = playerModel.GetFlightInfosForCity(obj.Data.City.Id);
            if (flightInfosVO != null)
            {
                selectedDestination = flightInfosVO;
                map.DrawFlight(flightInfosVO);
                RefreshFlightInfoView();
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_9".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }


        private void RefreshFlightInfoView()
        {
            // Init is called even when the selection is null, so the item can show its empty
            // state. The event banner is hidden in that case.
            destinationListItem.Init(selectedDestination);
            if (selectedDestination != null)
            {
                EventVO eventVO = selectedDestination.TargetCityInfos.Event;
                if (eventVO != null)
                {
                    eventBackground.gameObject.SetActive(true);
                    // eventSprites must have at least two entries: index 0 is for negative events
                    // and index 1 for all other event types.
                    if (eventVO.Type == EventType.Negative)
                    {
                        eventBackground.sprite = eventSprites[0];
                    }
                    else
                    {
                        eventBackground.sprite = eventSprites[1];
                    }
                    // The label shows the event description followed by its remaining time, and
                    // the per-second tick keeps the time current.
                    eventNameLabel.text = eventVO.Description.ToLocalizedString() + " " + selectedDestination.TargetCityInfos.EventRemainingTime.ToTimeString(false);

                }
                else
                {
                    eventBackground.gameObject.SetActive(false);
                }
            }
            else
            {
                eventBackground.gameObject.SetActive(false);
            }
        }

    }
}
