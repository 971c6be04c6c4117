/*
 * Shows one boost panel aimed at flights and turns its buttons into broadcasts on the shared
 * events manager. The back button closes the group, and the store button asks for the store panel
 * to be shown. Handlers are added in RegisterActions and removed in UnregisterActions in matching
 * pairs, so registering again does not stack them.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class BoostPlanePanelGroup : BasePanelGroup
    {
        #region Inner members

        [Inject]
        private BoostPanel boostPanel;
        [Inject]
        private StorePanel storePanel;

        #endregion

        /// <summary>
        /// The panel is enabled and its target is set to Flight before base.Activate runs, so it
        /// already holds flight data when the base activation proceeds.
        /// </summary>
        public override void Activate() {
            boostPanel.gameObject.SetActive(true);
            boostPanel.SetData(ItemTarget.Flight);
            base.Activate();
        }

        protected override void RegisterPanels() {
            Panels.Add(boostPanel);
        }

        protected override void RegisterActions() {
            boostPanel.OnBack += OnBoostPanelBack;
            boostPanel.Store += OnStore;
        }

        protected override void UnregisterActions() {
            boostPanel.OnBack -= OnBoostPanelBack;
            boostPanel.Store -= OnStore;
        }

        void OnStoreBack() {
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(0, 0));
        }

        void OnStore() {
            eventsManager.Broacast(
                EventList.SHOW_PANEL,
                this,
                new PanelEventArgs(PanelContentList.STORE, "ATM_GENERAL_PANEL_50", false));
        }

        void OnBoostPanelBack() {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
    }
}
