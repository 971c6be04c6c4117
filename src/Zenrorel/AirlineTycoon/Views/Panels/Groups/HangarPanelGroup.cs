/*
 * Coordinates the hangar screen, with craft, purchase-parts, dismantle and boost sub-panels opened
 * from the main hangar panel. Each show handler hides the sub-panels, enables the one it needs and
 * broadcasts SWITCH_PANEL with a pair of indices; returning home sends (0, 0). The shared boost
 * panel is reached from the facility button and from the craft panel's boost button, and
 * panelIndex records which one so the boost back button returns to the right screen. Deactivation
 * hides the sub-panels again so none stays visible on the next opening.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class HangarPanelGroup : BasePanelGroup
    {
        #region Inner members

        [Inject]
        private HangarPanel panel;
        [Inject]
        private CraftPanel craftPanel;
        [Inject]
        private PurchasePartsPanel purchasePartsPanel;
        [Inject]
        private DismantlePanel dismantlePanel;
        [Inject]
        private BoostPanel boostPanel;
        /// <summary>
        /// 0 when the boost panel was opened from the hangar facility button, 1 when it was opened
        /// from the craft panel; only OnBoostBack reads it.
        /// </summary>
        int panelIndex;
        #endregion

        public override void Activate()
        {
            base.Activate();
        }

        /// <summary>
        /// The sub-panels are hidden right after they are registered so they start invisible;
        /// HidePanels never touches the main hangar panel.
        /// </summary>
        protected override void RegisterPanels()
        {
            Panels.Add(panel);
            Panels.Add(craftPanel);
            Panels.Add(purchasePartsPanel);
            Panels.Add(dismantlePanel);
            Panels.Add(boostPanel);

            HidePanels();
        }

        /// <summary>
        /// Base deactivation runs first, then the four sub-panels are hidden.
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();

            HidePanels();
        }

        /// <summary>
        /// The purchase, dismantle and craft back buttons share OnReturnHome; the boost back button
        /// goes through OnBoostBack instead, because its destination depends on panelIndex.
        /// </summary>
        protected override void RegisterActions()
        {
            panel.OnBack += OnPanelBack;
            purchasePartsPanel.OnBack += OnReturnHome;
            dismantlePanel.OnBack += OnReturnHome;
            craftPanel.OnBack += OnReturnHome;
            craftPanel.Boost += OnShowBoostAirplane;

            boostPanel.Store += OnStore;
            boostPanel.OnBack += OnBoostBack;
            panel.Craft += OnShowCraft;
            panel.Purchase += OnShowPurchase;
            panel.Dismantle += OnShowDismantle;
            panel.FacilityBoost += OnShowBoost;
        }

        protected override void UnregisterActions()
        {
            panel.OnBack -= OnPanelBack;
            purchasePartsPanel.OnBack -= OnReturnHome;
            dismantlePanel.OnBack -= OnReturnHome;
            craftPanel.OnBack -= OnReturnHome;
            craftPanel.Boost -= OnShowBoostAirplane;;

            boostPanel.Store -= OnStore;
            boostPanel.OnBack -= OnBoostBack;
            panel.Craft -= OnShowCraft;
            panel.Purchase -= OnShowPurchase;
            panel.Dismantle -= OnShowDismantle;
            panel.FacilityBoost -= OnShowBoost;
        }

        void OnStore()
        {
            eventsManager.Broacast(
                EventList.SHOW_PANEL,
                this,
                new PanelEventArgs(PanelContentList.STORE, "ATM_GENERAL_PANEL_50", false));
        }

        void OnReturnHome()
        {
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(0, 0));
        }

        /// <summary>
        /// Example: a facility boost sets panelIndex to 0, so back returns home with (0, 0); a
        /// boost from the craft panel sets 1, so back reruns OnShowCraft, which re-enables the
        /// craft and boost panels.
        /// </summary>
        void OnBoostBack() {
            if (panelIndex == 0) {
                OnReturnHome();
            } else {
                OnShowCraft();
            }
        }

        /// <summary>
        /// Hides only the four sub-panels; the main hangar panel keeps its current state.
        /// </summary>
        void HidePanels()
        {
            craftPanel.gameObject.SetActive(false);
            purchasePartsPanel.gameObject.SetActive(false);
            dismantlePanel.gameObject.SetActive(false);
            boostPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// The boost panel is enabled together with the craft panel, because OnShowBoostAirplane
        /// switches to it later without enabling it itself.
        /// </summary>
        void OnShowCraft()
        {
            HidePanels();
            craftPanel.gameObject.SetActive(true);
            boostPanel.gameObject.SetActive(true);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 1));
        }

        void OnShowPurchase()
        {
            HidePanels();
            purchasePartsPanel.gameObject.SetActive(true);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 2));
        }

        void OnShowDismantle()
        {
            HidePanels();
            dismantlePanel.gameObject.SetActive(true);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 3));
        }

        /// <summary>
        /// panelIndex and the facility target are set first; HidePanels then disables the boost
        /// panel, so it has to be re-enabled right after.
        /// </summary>
        void OnShowBoost()
        {
            panelIndex = 0;
            boostPanel.SetData(ItemTarget.HangarFacility);
            HidePanels();
            boostPanel.gameObject.SetActive(true);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 4));
        }

        /// <summary>
        /// Hides and enables nothing: it relies on OnShowCraft having left the boost panel active,
        /// retargets it to Plane and switches with (2, 4).
        /// </summary>
        void OnShowBoostAirplane()
        {
            panelIndex = 1;
            boostPanel.SetData(ItemTarget.Plane);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(2, 4));
        }

        /// <summary>
        /// The main panel's back closes the whole group instead of switching back to a sub-panel.
        /// </summary>
        void OnPanelBack()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
    }
}
