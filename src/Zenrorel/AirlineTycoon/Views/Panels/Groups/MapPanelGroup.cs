/*
 * Drives the map screen, with an airport panel and a shared boost panel opened from the map panel.
 * Setup warms the map panel after the base setup, and registration hides the airport and boost
 * panels. Navigation broadcasts SWITCH_PANEL with index pairs. panelIndex remembers whether the
 * user came from the map (0) or the airport (1), so the boost back button returns there. The map's
 * facility boost and the airport's city-upgrade boost both retarget the same boost panel.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class MapPanelGroup : BasePanelGroup
    {
        #region Inner members

        [Inject]
        MapPanel mapPanel;
        [Inject]
        AirportPanel airportPanel;
        [Inject]
        BoostPanel boostPanel;
        /// <summary>
        /// Set to 0 by OnShowMap and to 1 by OnShowAirport; the boost handlers leave it unchanged.
        /// </summary>
        int panelIndex;
        #endregion

        /// <summary>
        /// Re-enables the boost panel on every activation after the base activation, even though
        /// registration and the show handlers may have hidden it.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            boostPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Warmup runs after base.Setup, once per Setup call rather than on each activation.
        /// </summary>
        public override void Setup() {
            base.Setup();
            mapPanel.Warmup();
        }

        protected override void RegisterPanels()
        {
            Panels.Add(mapPanel);
            Panels.Add(airportPanel);
            Panels.Add(boostPanel);

            HidePanels();
        }

        /// <summary>
        /// The map panel itself is never hidden here, only the airport and boost panels.
        /// </summary>
        void HidePanels()
        {
            airportPanel.gameObject.SetActive(false);
            boostPanel.gameObject.SetActive(false);
        }

        protected override void RegisterActions()
        {
            mapPanel.OnBack += OnPanelBack;
            mapPanel.FacilityBoost += OnShowBoost;
            mapPanel.ShowAirport += OnShowAirport;
            airportPanel.OnBack += OnShowMap;
            airportPanel.Boost += OnBoostCityUpgrade;
            boostPanel.Store += OnStore;
            boostPanel.OnBack += OnBoostBack;
        }

        protected override void UnregisterActions()
        {
            mapPanel.OnBack -= OnPanelBack;
            mapPanel.FacilityBoost -= OnShowBoost;
            mapPanel.ShowAirport -= OnShowAirport;
            airportPanel.OnBack -= OnShowMap;
            airportPanel.Boost -= OnBoostCityUpgrade;
            boostPanel.Store -= OnStore;
            boostPanel.OnBack -= OnBoostBack;

        }

        /// <summary>
        /// Example: open an airport (panelIndex 1), start a city-upgrade boost, then press back;
        /// OnShowAirport runs again and re-enables and re-initialises the airport panel. After a
        /// map facility boost with panelIndex 0, back switches to the map.
        /// </summary>
        void OnBoostBack()
        {
            if (panelIndex == 0)
            {
                OnShowMap();
            }
            else
            {
                OnShowAirport();
            }
        }

        void OnStore()
        {
            eventsManager.Broacast(
                EventList.SHOW_PANEL,
                this,
                new PanelEventArgs(PanelContentList.STORE, "ATM_GENERAL_PANEL_50", false));
        }

        /// <summary>
        /// Only records the index and switches; the airport and boost panels are not hidden here.
        /// </summary>
        void OnShowMap()
        {
            panelIndex = 0;
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(0, 0));
        }

        /// <summary>
        /// Init runs after the airport panel is enabled, and runs again on each return from the
        /// boost panel.
        /// </summary>
        void OnShowAirport()
        {
            panelIndex = 1;
            HidePanels();
            airportPanel.gameObject.SetActive(true);
            boostPanel.gameObject.SetActive(true);
            airportPanel.Init();

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        void OnPanelBack()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }

        /// <summary>
        /// Leaves panelIndex at 1 and does not change visibility, relying on OnShowAirport having
        /// enabled the boost panel.
        /// </summary>
        void OnBoostCityUpgrade()
        {
            boostPanel.SetData(ItemTarget.Airport);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(2, 2));
        }

        /// <summary>
        /// panelIndex is not set here, so back returns to whichever of map or airport was recorded
        /// last.
        /// </summary>
        void OnShowBoost()
        {
            HidePanels();

            boostPanel.gameObject.SetActive(true);
            boostPanel.SetData(ItemTarget.MapFacility);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
    this,
                new SwitchPanelEventArgs(1, 2));
        }
    }
}
