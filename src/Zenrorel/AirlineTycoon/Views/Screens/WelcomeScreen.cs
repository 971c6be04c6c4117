/*
 * Drives the main screen for the selected airplane: it keeps three airport scene objects, fills
 * the status, city and event widgets from the player model, and reacts to game events and player
 * input. Init must run first, since it subscribes to the per-second tick and the event bus, spawns
 * the airports and does the first RefreshCurrentAirport and RefreshView pass. After that, events
 * such as landing, take-off or show-airplane re-read the current airplane through
 * RefreshCurrentAirport, often behind a CrossFade. Swipes and the next/previous buttons move the
 * model's selection and rotate the three airport objects. currentPlayerAirplaneVO is the shared
 * state every refresh reads, and isTransitioning blocks ticks and further swipes while an airport
 * slide runs; Update also polls the rename keyboard and swipe input each frame.
 */
using System;

using DG.Tweening;

using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.GameAssets;
using Zenrorel.AirlineTycoon.GameAssets.Airports;
using Zenrorel.AirlineTycoon.Manager;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;

using UnityEngine;
using UnityEngine.UI;

using Zenject;

using Debug = UnityEngine.Debug;
using Input = UnityEngine.Input;
using Time = UnityEngine.Time;

namespace Zenrorel.AirlineTycoon.Views.Screens
{
    public class WelcomeScreen : BaseScreen
    {
        #region Inspector Fields

        /// <summary>
        /// Index 0 is the event background for negative city events and index 1 is used for every
        /// other event type, as chosen in RefreshView.
        /// </summary>
        public Sprite[]                  eventSprites;
        public Image                     eventBackground;
        public Text                      eventNameLabel;
        public PagerComponent            pagerComponent;
        public Text                      planeNameLabel;
        public Text                      toCityNameLabel;
        /// <summary>
        /// Hidden only when the player has no airplane, in the first branch of RefreshView.
        /// </summary>
        public GameObject                statusBox;
        /// <summary>
        /// For a selected airplane exactly one of Groundstate, FlightState and BankState is active,
        /// set by the three branches of RefreshView; all three are off when no airplane exists.
        /// </summary>
        public GameObject                Groundstate;
        public GameObject                FlightState;
        public GameObject                BankState;
        public Text                      remainingTimeLabel;
        public Slider                    remainingTimeSlider;
        /// <summary>
        /// qualityRatingComponent is refreshed by RefreshTimer during a flight;
        /// qualityRatingComponentBank is refreshed once when a finished flight waits in the bank
        /// state.
        /// </summary>
        public QualityRatingComponent    qualityRatingComponent;
        public QualityRatingComponent    qualityRatingComponentBank;
        /// <summary>
        /// Full-screen overlay that CrossFade fades in and out; it is inactive except while a fade
        /// runs.
        /// </summary>
        public Image                     effect;
        /// <summary>
        /// The previous/next arrow sprites are swapped in RefreshView depending on how many
        /// airplanes are visible.
        /// </summary>
        public Image                     previousButtonImage;
        public Image                     nextButtonImage;
        public Image                     cityFlag;
        public Text                      cityPassengers;
        public Text                      cityTerminals;
        public Text                      cityLevel;
        public Text                      planeCapacityLabel;

        public BalloonManager balloonManager;

        #endregion

        #region Injected Members

        [Inject] private global::AirlineTycoon.GameSparksManager      gamesparksManager;
        [Inject] private INotificationManager                         notificationManager;
        [Inject] private AudioManager                                 audioManager;
        [Inject] private Zendenor.Events.EventsManager                 eventsManager;
        [Inject] private PlayerModel                                  playerModel;
        [Inject] private GameConfigVO                                 gameConfig;
        [Inject] private AirlineTycoonConfig                          config;
        [Inject] private TimeManager                                  timeManager;
        [Inject] private HUDMediator                                  hud;
        [Inject] private PopupAndPanelsManager                        popupManager;
        [Inject] private AirportTemplate.Factory                      airportTemplateFactory;
        [Inject] private AirlineTycoonManager                         gameManager;

        #endregion

        #region Members

        /// <summary>
        /// Screen positions of the latest press and release for swipe detection; Vector3.zero means
        /// no press has been recorded, so a press exactly at the screen origin is ignored.
        /// </summary>
        private Vector3   startPosition = Vector3.zero;
        private Vector3   endPosition = Vector3.zero;

        /// <summary>
        /// Non-null only while a rename is in progress; Update polls it each frame and clears it
        /// when the player finishes.
        /// </summary>
        private TouchScreenKeyboard keyboard;

        /// <summary>
        /// Three templates reused as a ring: currentAirport is visible, and the other two stay
        /// inactive until a slide brings one in, after which the three references rotate.
        /// </summary>
        private AirportTemplate     currentAirport;
        private AirportTemplate     nextAirport;
        private AirportTemplate     previousAirport;

        private int remainingTime;

        /// <summary>
        /// True from the start of a next/previous slide until its completion callback; it blocks
        /// another slide and timer ticks.
        /// </summary>
        private bool isTransitioning;

        /// <summary>
        /// Slider tween started by RefreshTimer, kept so that an instant refresh can kill it before
        /// setting the value directly.
        /// </summary>
        private Tweener t;

        /// <summary>
        /// Airplane shown on screen; null when the player has no airplane, which RefreshView
        /// handles with a separate default-city layout.
        /// </summary>
        private PlayerAirplaneVO    currentPlayerAirplaneVO;

        #endregion

        public void Init()
        {
            // The tick handler ignores ticks while no airplane with a flight is set, so
            // subscribing before the airports exist has no effect until the first refresh.
            timeManager.SecondElapsed += OnTick;

            // Spawns the three airports and performs the first full refresh, which already runs
            // RefreshView with refreshName set.
            InitAirports();

            eventsManager.AddListener(EventList.FACILITY_LEVEL_UP, OnFacilityLevelUp);
            eventsManager.AddListener(EventList.AIRPLANE_LEVEL_UP, OnAirplaneLevelUp);
            eventsManager.AddListener(EventList.CITY_LEVEL_UP, OnCityLevelUp);
            eventsManager.AddListener(EventList.FLIGHT_LAND, OnFlightLanded);
            eventsManager.AddListener(EventList.TAKE_OFF, OnTakeOff);
            eventsManager.AddListener(EventList.RUSH_SUCCESS, OnRushSucces);
            eventsManager.AddListener(EventList.RUSH_FAIL, OnRushFail);
            eventsManager.AddListener(EventList.SHOW_AIRPLANE, OnShowAirplane);
            eventsManager.AddListener(EventList.AIRPLANE_CLAIMED, OnAirplaneClaimed);

            Language.LanguageChange += RefreshLanguage;

            balloonManager.Activate(false);

            // Records the label's resting position for the name slide; RefreshView captures it
            // itself when it is still zero, which is the case during the InitAirports call above.
            orginalNameLabelPosition = planeNameLabel.rectTransform.localPosition;
        }

        private Vector3      orginalNameLabelPosition;
        
        /// <summary>
        /// Current name slide animation; it is killed before a new one starts so that overlapping
        /// refreshes do not leave the label offset.
        /// </summary>
        private Sequence refreshNameSequence;

        /// <summary>
        /// Rebuilds all localized text, including the plane name, when the language changes.
        /// </summary>
        private void RefreshLanguage(object sender, EventArgs e)
        {
            RefreshView(true);
        }

        private void OnShowAirplane(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            var showAirplaneEventArgs = (ShowAirplaneEventArgs)eventArgs;
            // A cross-fade hides the swap when a different airplane is shown, when none was
            // selected yet, or when the sender sets ForceFade; re-showing the same airplane
            // refreshes in place.
            if ((currentPlayerAirplaneVO == null) || (showAirplaneEventArgs.AirplaneId != currentPlayerAirplaneVO.Id) || showAirplaneEventArgs.ForceFade)
            {
                CrossFade(RefreshCurrentAirport);
            }
            else
            {
                RefreshCurrentAirport();
            }
        }

        private void OnAirplaneClaimed(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            // Closes the open panel before the unlock celebration plays.
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
            audioManager.PlaySound(SoundList.ATM_SFX_LEVEL_UNLOCK);

            hud.ShowVictoryParticles(true);

            // The 2-second scale tween on Groundstate serves as the timer whose completion
            // switches the victory particles off.
            Groundstate.transform.DOScale(1f, 2f).OnComplete(() => { hud.ShowVictoryParticles(false); });

            playerModel.ShowRateUsPopup();
        }

        private void OnRushFail(object arg1, Zendenor.Events.EventsManagerArgs arg2)
        {
            audioManager.PlaySound(SoundList.ATM_SFX_RUSH_FAILURE);
            // A failed rush leaves the timer untouched; only the airport animation and a negative
            // alert play.
            currentAirport.PlayRushFailed();
            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_8".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
        }

        private void OnRushSucces(object arg1, Zendenor.Events.EventsManagerArgs arg2)
        {
            audioManager.PlaySound(SoundList.ATM_SFX_RUSH_SUCCESS);

            currentAirport.PlayRushSuccess();
            // A successful rush changes the remaining time, so the slider and the label animate to
            // the new progress.
            RefreshTimer(true);

            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_POSITIVE_1".ToLocalizedString(), SystemMessageEventArgs.MessageType.Positive));
        }

        private void OnTakeOff(object arg1, Zendenor.Events.EventsManagerArgs arg2)
        {
            // Handles every take-off event without checking the airplane id, so any take-off
            // cross-fades and re-reads the current airplane.
            TakeOff();
        }

        private void OnFlightLanded(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            // Only the displayed airplane runs the landing transition; the alert below is shown
            // for whichever airplane landed and names its current city.
            if (((AirplaneEventsManagerArgs)eventArgs).AirplaneId == this.currentPlayerAirplaneVO.Id)
            {
                Land();
            }

            var airplane = playerModel.GetPlayerAirplane(((AirplaneEventsManagerArgs)eventArgs).AirplaneId);

            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this,
                new SystemMessageEventArgs(string.Format("ATM_ALERT_POSITIVE_7".ToLocalizedString(),
                    airplane.Airplane.Name.ToLocalizedString(),
                    airplane.CurrentCityInfos.City.Name.ToLocalizedString()),
                    SystemMessageEventArgs.MessageType.Positive));
        }

        private void OnFacilityLevelUp(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            FacilityType facilityType = ((FacilityEventsManagerArgs)eventArgs).FacilityType;
            // Stays empty for facility types other than Office, Map and Hangar, so the alert is
            // then formatted with an empty name.
            string      name = string.Empty;

            switch (facilityType)
            {
                case FacilityType.Office:
                    name = "ATM_GENERAL_UI_3".ToLocalizedString();
                    break;
                case FacilityType.Map:
                    name = "ATM_GENERAL_UI_4".ToLocalizedString();
                    break;
                case FacilityType.Hangar:
                    name = "ATM_GENERAL_UI_5".ToLocalizedString();
                    break;
            }

            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this,
                new SystemMessageEventArgs(string.Format("ATM_ALERT_POSITIVE_8".ToLocalizedString(), name),
                SystemMessageEventArgs.MessageType.Positive));
        }

        private void OnAirplaneLevelUp(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            // Looks the airplane up by id so that the alert names it even when it is not the one
            // on screen.
            var airplane = playerModel.GetPlayerAirplane(((AirplaneEventsManagerArgs)eventArgs).AirplaneId);

            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this,
                new SystemMessageEventArgs(string.Format("ATM_ALERT_POSITIVE_9".ToLocalizedString(), airplane.Airplane.Name.ToLocalizedString()),
                    SystemMessageEventArgs.MessageType.Positive));
        }

        private void OnCityLevelUp(object obj, Zendenor.Events.EventsManagerArgs eventArgs)
        {
            var city = playerModel.GetCityInfos(((CityEventsManagerArgs)eventArgs).CityId);

            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this,
                new SystemMessageEventArgs(string.Format("ATM_ALERT_POSITIVE_10".ToLocalizedString(), city.City.Name.ToLocalizedString()),
                    SystemMessageEventArgs.MessageType.Positive));
        }

        private void OnTick()
        {
            // Ticks only update the timer while a flight is still counting down and no slide is
            // running; once RemainingTime reaches zero, ticks stop touching the slider.
            if ((currentPlayerAirplaneVO != null) && (currentPlayerAirplaneVO.Flight != null) && !isTransitioning && currentPlayerAirplaneVO.Flight.RemainingTime > 0)
            {
                // Tweens over one second toward the new progress, so the slider moves smoothly
                // between ticks.
                RefreshTimer(true);
            }
        }

        private void Land()
        {
            audioManager.PlaySound(SoundList.ATM_SFX_PLANE_LANDING);

            // Every popup except the ad confirmation is closed before the view changes to the
            // landed state.
            var args = new PopupEventArgs(-1, string.Empty, true);
            args.PopupToIgnore = PopupContentList.CONFIRM_ADS;

            eventsManager.Broacast(EventList.CLOSE_POPUP, this, args);
            CrossFade(RefreshCurrentAirport);
        }


        private void InitAirports()
        {
            // Offsets 0, 10 and -10 become x positions 0, 14400 and -14400 through SpawnAirport;
            // the side airports are inactive and are repositioned by the slide handlers before
            // they are ever shown.
            currentAirport = SpawnAirport(0);
            nextAirport = SpawnAirport(10);
            previousAirport = SpawnAirport(-10);

            nextAirport.gameObject.SetActive(false);
            previousAirport.gameObject.SetActive(false);

            RefreshCurrentAirport();
        }

        private void RefreshCurrentAirport()
        {
            // Re-reads the selection from the model instead of using the cached reference, so a
            // selection changed elsewhere is picked up.
            currentPlayerAirplaneVO = playerModel.GetCurrentPlayerAirplane();

            if (currentPlayerAirplaneVO != null)
            {
                // With no airplane the airport keeps the empty setup it got in SpawnAirport.
                currentAirport.Setup(currentPlayerAirplaneVO);
            }

            RefreshView(true);
        }

        private void RefreshView(bool refreshName)
        {
            // With no airplane, all state panels are hidden, ground music plays, and the model's
            // default city is shown with fixed placeholder stats.
            if (currentPlayerAirplaneVO == null)
            {
                Groundstate.SetActive(false);
                BankState.SetActive(false);
                FlightState.SetActive(false);

                audioManager.StopSound(SoundList.ATM_MUS_MAIN_AIR);
                audioManager.PlaySound(SoundList.ATM_MUS_MAIN_GROUND);

                CityVO city = playerModel.DefaultCity;

                cityFlag.sprite = config.flags[city.FlagIndex];
                cityPassengers.text = "0/0";
                cityTerminals.text = "0/1";
                cityLevel.text = "1";

                toCityNameLabel.text = string.Format(Language.Get("ATM_GENERAL_UI_1"), city.Name.ToLocalizedString());

                statusBox.SetActive(false);
                // Returns before the arrow sprites and the name slide below, so these keep their
                // previous look while no airplane exists.
                return;
            }
            else
            {
                statusBox.SetActive(true);

                // Three layouts follow: in flight shows the destination city; a flight whose
                // remaining time reached zero shows the bank state for the reward; anything else
                // shows the ground state for the current city.
                if (currentPlayerAirplaneVO.InFlight)
                {
                    
                    audioManager.StopSound(SoundList.ATM_MUS_MAIN_GROUND);
                    // Ground music is stopped before air music starts, so only one music track
                    // runs after the switch.
                    audioManager.PlaySound(SoundList.ATM_MUS_MAIN_AIR);

                    planeCapacityLabel.text = string.Format("ATM_GENERAL_PANEL_181".ToLocalizedString(), currentPlayerAirplaneVO.Flight.Passengers.ToString(), currentPlayerAirplaneVO.Airplane.Capacity.ToString());
                    
                    Groundstate.SetActive(false);
                    BankState.SetActive(false);
                    FlightState.SetActive(true);
                    
                    cityFlag.sprite = config.flags[currentPlayerAirplaneVO.Flight.TargetCityInfos.City.FlagIndex];
                    // Passengers are truncated to int, so 12.8 of 50 displays as 12/50; a value of
                    // zero or less turns the text red.
                    cityPassengers.text = ((int)currentPlayerAirplaneVO.Flight.TargetCityInfos.Passengers) + "/" + currentPlayerAirplaneVO.Flight.TargetCityInfos.MaxPassengers;

                    if ((int)currentPlayerAirplaneVO.Flight.TargetCityInfos.Passengers <= 0)
                    {
                        cityPassengers.text = "<color=#ff0000ff>" + cityPassengers.text + "</color>";
                    }

                    // Terminal usage counts the player's airplanes in that city; reaching or
                    // passing the terminal limit, for example 3 of 3, colors the text red.
                    int cityTerminalAmount = currentPlayerAirplaneVO.Flight.TargetCityInfos.PlayerAirplanes.Count;

                    cityTerminals.text = string.Format("ATM_GENERAL_PANEL_158".ToLocalizedString(), cityTerminalAmount, currentPlayerAirplaneVO.Flight.TargetCityInfos.Terminals);

                    if (cityTerminalAmount >= currentPlayerAirplaneVO.Flight.TargetCityInfos.Terminals)
                    {
                        cityTerminals.text = "<color=#ff0000ff>" + cityTerminals.text + "</color>";
                    }

                    cityLevel.text = currentPlayerAirplaneVO.Flight.TargetCityInfos.Level.ToString();

                    toCityNameLabel.text = string.Format(Language.Get("ATM_GENERAL_UI_2"), currentPlayerAirplaneVO.Flight.TargetCityInfos.City.Name.ToLocalizedString());

                    // Sets the slider instantly and kills any running tween, because the displayed
                    // airplane may have changed.
                    RefreshTimer(false);
                    EventVO cityEvent = currentPlayerAirplaneVO.Flight.TargetCityInfos.Event;

                    // The banner shows only while the event has time left; an expired event whose
                    // EventVO is still set hides it.
                    if ((cityEvent != null) && (currentPlayerAirplaneVO.Flight.TargetCityInfos.EventRemainingTime > 0))
                    {
                        eventBackground.gameObject.SetActive(true);
                        if (cityEvent.Type == EventType.Negative)
                        {
                            eventBackground.sprite = eventSprites[0];
                            // The tag wraps the already formatted city label, so this must come
                            // after toCityNameLabel is set above.
                            toCityNameLabel.text = "<color=#ff0000ff>" + toCityNameLabel.text + "</color>";
                        }
                        else
                        {
                            eventBackground.sprite = eventSprites[1];
                            toCityNameLabel.text = "<color=#00ff00ff>" + toCityNameLabel.text + "</color>";
                        }

                        eventNameLabel.text = cityEvent.Description.ToLocalizedString() + " " + currentPlayerAirplaneVO.Flight.TargetCityInfos.EventRemainingTime.ToTimeString(false);
                    }
                    else
                    {
                        eventBackground.gameObject.SetActive(false);
                    }
                }
                else if ((currentPlayerAirplaneVO.Flight != null) && (currentPlayerAirplaneVO.Flight.RemainingTime <= 0))
                {
                    audioManager.StopSound(SoundList.ATM_MUS_MAIN_AIR);
                    audioManager.PlaySound(SoundList.ATM_MUS_MAIN_GROUND);

                    planeCapacityLabel.text = string.Format("ATM_GENERAL_PANEL_181".ToLocalizedString(), currentPlayerAirplaneVO.Flight.Passengers.ToString(), currentPlayerAirplaneVO.Airplane.Capacity.ToString());
                    
                    BankState.SetActive(true);
                    Groundstate.SetActive(false);
                    FlightState.SetActive(false);

                    cityFlag.sprite = config.flags[currentPlayerAirplaneVO.CurrentCityInfos.City.FlagIndex];
                    cityPassengers.text = ((int)currentPlayerAirplaneVO.CurrentCityInfos.Passengers) + "/" + currentPlayerAirplaneVO.CurrentCityInfos.MaxPassengers;

                    if ((int)currentPlayerAirplaneVO.CurrentCityInfos.Passengers <= 0)
                    {
                        cityPassengers.text = "<color=#ff0000ff>" + cityPassengers.text + "</color>";
                    }

                    int cityTerminalAmount = currentPlayerAirplaneVO.CurrentCityInfos.PlayerAirplanes.Count;

                    cityTerminals.text = string.Format("ATM_GENERAL_PANEL_158".ToLocalizedString(), cityTerminalAmount, currentPlayerAirplaneVO.CurrentCityInfos.Terminals);

                    if (cityTerminalAmount >= currentPlayerAirplaneVO.CurrentCityInfos.Terminals)
                    {
                        cityTerminals.text = "<color=#ff0000ff>" + cityTerminals.text + "</color>";
                    }

                    cityLevel.text = currentPlayerAirplaneVO.CurrentCityInfos.Level.ToString();

                    // Flag and stats come from the current city, while the label names the
                    // flight's target city.
                    toCityNameLabel.text = string.Format(Language.Get("ATM_GENERAL_UI_1"), currentPlayerAirplaneVO.Flight.TargetCityInfos.City.Name.ToLocalizedString());

                    // Quality is shown once here, because the tick handler no longer refreshes a
                    // finished flight.
                    qualityRatingComponentBank.Refresh(currentPlayerAirplaneVO.Flight.QualityPercent);

                    EventVO cityEvent = currentPlayerAirplaneVO.CurrentCityInfos.Event;

                    if ((cityEvent != null) && (currentPlayerAirplaneVO.CurrentCityInfos.EventRemainingTime > 0))
                    {
                        eventBackground.gameObject.SetActive(true);
                        if (cityEvent.Type == EventType.Negative)
                        {
                            eventBackground.sprite = eventSprites[0];
                            toCityNameLabel.text = "<color=#ff0000ff>" + toCityNameLabel.text + "</color>";
                        }
                        else
                        {
                            eventBackground.sprite = eventSprites[1];
                            toCityNameLabel.text = "<color=#00ff00ff>" + toCityNameLabel.text + "</color>";
                        }

                        eventNameLabel.text = cityEvent.Description.ToLocalizedString() + " " + currentPlayerAirplaneVO.CurrentCityInfos.EventRemainingTime.ToTimeString(false);
                    }
                    else
                    {
                        eventBackground.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Covers the case of no flight at all, and also a flight that is not flying
                    // but still has time left.
                    audioManager.StopSound(SoundList.ATM_MUS_MAIN_AIR);
                    audioManager.PlaySound(SoundList.ATM_MUS_MAIN_GROUND);

                    cityFlag.sprite = config.flags[currentPlayerAirplaneVO.CurrentCityInfos.City.FlagIndex];
                    cityPassengers.text = ((int)currentPlayerAirplaneVO.CurrentCityInfos.Passengers) + "/" + currentPlayerAirplaneVO.CurrentCityInfos.MaxPassengers;

                    if ((int)currentPlayerAirplaneVO.CurrentCityInfos.Passengers <= 0)
                    {
                        cityPassengers.text = "<color=#ff0000ff>" + cityPassengers.text + "</color>";
                    }

                    int cityTerminalAmount = currentPlayerAirplaneVO.CurrentCityInfos.PlayerAirplanes.Count;

                    cityTerminals.text = string.Format("ATM_GENERAL_PANEL_158".ToLocalizedString(), cityTerminalAmount, currentPlayerAirplaneVO.CurrentCityInfos.Terminals);

                    if (cityTerminalAmount >= currentPlayerAirplaneVO.CurrentCityInfos.Terminals)
                    {
                        cityTerminals.text = "<color=#ff0000ff>" + cityTerminals.text + "</color>";
                    }

                    cityLevel.text = currentPlayerAirplaneVO.CurrentCityInfos.Level.ToString();

                    toCityNameLabel.text = string.Format(Language.Get("ATM_GENERAL_UI_1"), currentPlayerAirplaneVO.CurrentCityInfos.City.Name.ToLocalizedString());
                    // Nothing is aboard on the ground, so the load is shown as zero out of
                    // capacity.
                    planeCapacityLabel.text = string.Format("ATM_GENERAL_PANEL_181".ToLocalizedString(),"0", currentPlayerAirplaneVO.Airplane.Capacity.ToString());

                    Groundstate.SetActive(true);
                    BankState.SetActive(false);
                    FlightState.SetActive(false);

                    EventVO cityEvent = currentPlayerAirplaneVO.CurrentCityInfos.Event;

                    if ((cityEvent != null) && (currentPlayerAirplaneVO.CurrentCityInfos.EventRemainingTime > 0))
                    {
                        eventBackground.gameObject.SetActive(true);
                        if (cityEvent.Type == EventType.Negative)
                        {
                            eventBackground.sprite = eventSprites[0];
                            toCityNameLabel.text = "<color=#ff0000ff>" + toCityNameLabel.text + "</color>";
                        }
                        else
                        {
                            eventBackground.sprite = eventSprites[1];
                            toCityNameLabel.text = "<color=#00ff00ff>" + toCityNameLabel.text + "</color>";
                        }

                        eventNameLabel.text = cityEvent.Description.ToLocalizedString() + " " + currentPlayerAirplaneVO.CurrentCityInfos.EventRemainingTime.ToTimeString(false);
                    }
                    else
                    {
                        eventBackground.gameObject.SetActive(false);
                    }
                }
            }

            // Two or more visible airplanes switch the arrows to sprites 0 and 1; a single
            // airplane uses sprites 2 and 3.
            int airplanesCount = playerModel.VisiblePlayerAirplanesCount;

            if (airplanesCount > 1)
            {
                previousButtonImage.sprite = config.airplaneButtonsSprites[0];
                nextButtonImage.sprite = config.airplaneButtonsSprites[1];
            }
            else
            {
                previousButtonImage.sprite = config.airplaneButtonsSprites[2];
                nextButtonImage.sprite = config.airplaneButtonsSprites[3];
            }

            if (refreshName == true)
            {
                RectTransform r = planeNameLabel.GetComponent<RectTransform>();
                // Captured now, before the tween delay, so the label shows the number of the
                // selection made at call time.
                int airplaneNumber = playerModel.CurrentPlayerAirplanesIndex + 1;


                if (orginalNameLabelPosition == Vector3.zero)
                {
                    orginalNameLabelPosition = r.localPosition;
                }

                // Killing an unfinished slide can leave the label mid-way, so it is snapped back
                // to its resting position before the new slide starts.
                if (refreshNameSequence != null)
                {
                    refreshNameSequence.Kill();

                    r.localPosition = orginalNameLabelPosition;
                }

                // Slides the label to y -132 over 0.15 s, swaps the text and the pager page while
                // it is out of view, jumps it to y 132, then slides it back over 0.15 s, so the
                // new name enters from the opposite side.
                refreshNameSequence = DOTween.Sequence()
                    .Append(r.DOAnchorPos(new Vector2(0, -132f), 0.15f).OnComplete(() =>
                    {
                        UpdatePlaneName(airplaneNumber);
                        pagerComponent.SetCurrentIndex(playerModel.CurrentPlayerAirplanesIndex, airplanesCount);
                        r.anchoredPosition = new Vector2(0f, 132f);
                    }))
                    .Append(r.DOAnchorPos((Vector2)orginalNameLabelPosition, 0.15f));
            }
        }

        private void UpdatePlaneName(int airplaneNumber)
        {
            // Pads to two digits: 7 becomes 07, while 12 stays 12.
            string num = (airplaneNumber >= 10) ? airplaneNumber.ToString() : "0" + airplaneNumber;

            // A non-empty custom name overrides the numbered default.
            planeNameLabel.text = (!string.IsNullOrEmpty(currentPlayerAirplaneVO.CustomName)) ? currentPlayerAirplaneVO.CustomName : string.Format("ATM_GENERAL_AIRPLANE_0".ToLocalizedString(), num);
        }

        private void RefreshTimer(bool doTween)
        {
            // Without a flight, the slider, the label and the rating keep their last values.
            if (currentPlayerAirplaneVO.Flight != null)
            {
                // Progress is the elapsed share: FlightTime 600 with RemainingTime 150 gives 1 -
                // 150/600 = 0.75; the float cast makes the division non-integer.
                var t = 1f - (float)currentPlayerAirplaneVO.Flight.RemainingTime / currentPlayerAirplaneVO.Flight.FlightTime;

                if (doTween == false)
                {
                    if (this.t != null)
                    {
                        this.t.Kill();
                    }

                    remainingTimeSlider.value = t;
                }
                else
                {
                    // Each tween reads the slider's current value as its start, so a new tween
                    // continues from wherever an earlier one had reached.
                    this.t = DOTween.To(() => { return remainingTimeSlider.value; }, x =>
                    {
                        remainingTimeSlider.value = x;
                    }, t, 1f).SetEase(Ease.Linear);
                }

                remainingTimeLabel.text = currentPlayerAirplaneVO.Flight.RemainingTime.ToTimeString(false);
                qualityRatingComponent.Refresh(currentPlayerAirplaneVO.Flight.QualityPercent);
            }
        }


        private AirportTemplate SpawnAirport(int position)
        {
            // Each position step is 1440 units on x, so 10 gives 14400.
            var planePosOffset = position * 1440;

            var airport = this.airportTemplateFactory.Create();
            airport.transform.SetParent(config.gameScene, false);
            airport.transform.localPosition = new Vector3(planePosOffset, 0, 0);
            // Starts empty; RefreshCurrentAirport or a slide handler later fills it with an
            // airplane.
            airport.Setup(null);

            return airport;
        }


        public void OnEditAirplaneName()
        {
            // Opens an empty native keyboard; Update polls it, trims the text and applies the
            // rename when it reports done.
            this.keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
        }

        public void OnNextAirport()
        {
            // Switching needs at least two visible airplanes; otherwise a negative alert is shown.
            if (playerModel.VisiblePlayerAirplanesCount > 1)
            {
                if (isTransitioning == true)
                {
                    return;
                }

                isTransitioning = true;

                // The model's selection moves first, so the airport setup and the RefreshView
                // below already show the next airplane.
                this.currentPlayerAirplaneVO = this.playerModel.GetNextPlayerAirPlane();

                nextAirport.gameObject.SetActive(true);
                nextAirport.Setup(this.currentPlayerAirplaneVO);

                // The incoming airport starts at x 14.3 and the outgoing one leaves to -14.3, both
                // over 0.3 s, so the two move as one strip.
                nextAirport.transform.localPosition = new Vector3(14.3f, 0, 0);
                nextAirport.transform.DOLocalMoveX(0, 0.3f);

                currentAirport.Fade();
                // The reference rotation waits for this completion, and isTransitioning stays true
                // until then.
                currentAirport.transform.DOLocalMoveX(-14.3f, 0.3f).OnComplete(OnNextAirportComplete);
                currentAirport.Deactivate();

                RefreshView(true);
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_1".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }

        private void OnNextAirportComplete()
        {
            // Rotates the ring: the airport that arrived becomes current, the former previous
            // becomes the spare next, and the outgoing one becomes previous.
            currentAirport.gameObject.SetActive(false);

            var oldCurrent = currentAirport;

            currentAirport = nextAirport;
            nextAirport = previousAirport;
            previousAirport = oldCurrent;

            this.isTransitioning = false;
        }

        public void OnPreviousAirport()
        {
            if (playerModel.VisiblePlayerAirplanesCount > 1)
            {
                if (isTransitioning == true)
                {
                    return;
                }

                // Mirrors OnNextAirport: the incoming airport enters from x -14.3 while the
                // current one leaves to 14.3.
                currentPlayerAirplaneVO = this.playerModel.GetPreviousPlayerAirPlane();

                isTransitioning = true;

                previousAirport.gameObject.SetActive(true);
                previousAirport.Setup(this.currentPlayerAirplaneVO);

                previousAirport.transform.localPosition = new Vector3(-14.3f, 0, 0);

                currentAirport.Fade();
                previousAirport.transform.DOLocalMoveX(0, 0.3f);

                currentAirport.transform.DOLocalMoveX(14.3f, 0.3f).OnComplete(OnPreviousAirportComplete);
                currentAirport.Deactivate();

                RefreshView(true);
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_1".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }

        private void OnPreviousAirportComplete()
        {
            currentAirport.gameObject.SetActive(false);

            var oldCurrent = currentAirport;

            // The airport that arrived becomes current, the old next becomes previous, and the
            // outgoing one, now on the right, becomes next.
            currentAirport = previousAirport;
            previousAirport = nextAirport;
            nextAirport = oldCurrent;

            this.isTransitioning = false;
        }

        public void OnBoostButtonPressed()
        {
            // Passes the current airplane's name to the boost panel, so an airplane must be
            // selected.
            eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.BOOST_PLANE, this.currentPlayerAirplaneVO.Airplane.Name, false));
        }

        public void OnRushButtonPressed()
        {
            eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RUSH_PLANE, "ATM_GENERAL_PANEL_55".ToLocalizedString(), true));
        }

        public override void Show()
        {
            base.Show();
        }

        private void TakeOff()
        {
            this.audioManager.PlaySound(SoundList.ATM_SFX_PLANE_TAKEOFF);
            CrossFade(RefreshCurrentAirport);
        }

        /// <summary>
        /// Fades the overlay to opaque over 0.6 s, runs the callback while the screen is covered,
        /// then fades back over 0.6 s and hides the overlay, 1.2 s in all.
        /// </summary>
        private void CrossFade(Action callback)
        {
            // Every fade starts from transparent black, whatever alpha the overlay was left with.
            effect.color = new Color(0, 0, 0, 0);
            effect.gameObject.SetActive(true);
            DOTween.Sequence()
                .Append(effect.DOFade(1f, 0.6f).OnComplete(() => { callback(); }))
                .Append(effect.DOFade(0, 0.6f))
                .OnComplete(() => { effect.gameObject.SetActive(false); });
        }

        public void ShowPlaneConfigPanel()
        {
            // A city whose status is NotUseable blocks the plane configuration panel and shows a
            // negative alert instead.
            if (currentPlayerAirplaneVO.CurrentCityInfos.Status == CityStatus.NotUseable)
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_33".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
            else
            {
                eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.PLANE_CONFIG, "ATM_GENERAL_PANEL_1", false));
            }
        }

        public void OnClaimFlightRewardPressed()
        {
            eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.FLIGHT_RESULT, "ATM_GENERAL_PANEL_104", false));
        }

        private void Update()
        {
            // Polls the rename keyboard each frame: while it is open the text is sanitized and cut
            // to AirplaneNameMaxLength, so a 25-character entry with a limit of 20 keeps its first
            // 20.
            if (this.keyboard != null)
            {
                if (this.keyboard.active == true)
                {
                    this.keyboard.text = keyboard.text.SanitizedString();

                    if (this.keyboard.text.Length > this.gameConfig.AirplaneNameMaxLength)
                    {
                        this.keyboard.text = this.keyboard.text.Substring(0, this.gameConfig.AirplaneNameMaxLength);
                    }
                }

                if (this.keyboard.done == true)
                {
                    // Applies the rename to the model's current airplane and redraws only the name
                    // label; clearing keyboard stops further polling.
                    this.playerModel.RenameAirplane(keyboard.text);
                    UpdatePlaneName(playerModel.CurrentPlayerAirplanesIndex + 1);
                    this.keyboard = null;
                }
            }
            // Swipe detection runs every frame, including while the keyboard is open.
            CheckSwipe();
        }

        void OnApplicationPause(bool pause)
        {
            Debug.Log(this + " OnApplicationPause");

            // Notifications are cleared on both pause and resume and are rescheduled only when the
            // game goes to the background, so none are pending while it is in front.
            notificationManager.CancelAllNotifications();

            if (pause == true)
            {
                this.gameManager.ScheduleNotifications();
            }

            // Disconnects from GameSparks in the background and reconnects on return; the focus
            // handler below does the same, so both hooks may fire for one switch.
            if (pause == true)
            {
                gamesparksManager.Disconnect();
            }
            else
            {
                gamesparksManager.Reconnect();
            }
        }

        void OnApplicationQuit()
        {
            // Reschedules notifications, forces a save and disconnects before the process ends.
            notificationManager.CancelAllNotifications();
            this.gameManager.ScheduleNotifications();
            this.playerModel.ForceSave(true);
            gamesparksManager.Disconnect();
        }

        void OnApplicationFocus(bool isFocused)
        {
            if (!isFocused)
            {
                gamesparksManager.Disconnect();
            }
            else
            {
                gamesparksManager.Reconnect();
            }
        }

        private void CheckSwipe()
        {
            // Swipes are ignored while a panel, a popup or FTUE is active, and both positions are
            // reset so that a press started before the block is not paired with a later release.
            if (this.popupManager.PanelIsDisplayed == true || this.popupManager.PopupIsDisplayed == true || this.playerModel.FTUEEnabled == true)
            {
                this.startPosition = this.endPosition = Vector3.zero;
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                startPosition = Input.mousePosition;
            }

            if (Input.GetMouseButtonUp(0))
            {
                endPosition = Input.mousePosition;

                // Both positions must be recorded and differ; the zero value marks a missing
                // press.
                if (startPosition != endPosition && startPosition != Vector3.zero && endPosition != Vector3.zero)
                {
                    var straightLinePositions = endPosition.x - startPosition.x;
                    var verticalLinePositions = endPosition.y - startPosition.y;

                    // A swipe needs more than 170 screen pixels of horizontal travel in either
                    // direction; a move from x 100 to x 400 covers 300 and counts.
                    if (straightLinePositions > 170 || straightLinePositions < -170)
                    {
                        if (verticalLinePositions >= -10 && verticalLinePositions <= 10)
                        {
                            // Dragging rightward goes to the previous airplane, and dragging
                            // leftward goes to the next.
                            if (startPosition.x < endPosition.x)
                                OnPreviousAirport();
                            else
                                OnNextAirport();
                        }
                    }
                }

                // Positions are reset after every release, so each swipe needs a new press.
                startPosition = endPosition = Vector3.zero;
            }
        }
    }
}
