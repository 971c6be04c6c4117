/*
 * Runs the office staff screens: a main staff panel, a staff category panel, a manage-staff panel
 * and a shared boost panel. The integer index tracks depth and is sent as the first value of
 * SWITCH_PANEL. Hire, train, fire and boost set it to 1, choosing a category sets 2, training sets
 * 3, and every nested back button decrements it and switches there. staffCategoryTitle holds the
 * localization key of the current mode; the category title is rebuilt from it together with the
 * office's occupation and capacity from the player model.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class OfficePanelGroup : BasePanelGroup
    {
        #region Inner members

        [Inject]
        StaffPanel panel;
        [Inject]
        StaffCategoryPanel categoryPanel;
        [Inject]
        ManageStaffPanel manageStaffPanel;
        [Inject]
        BoostPanel boostPanel;

        [Inject]
        PlayerModel playerModel;

        /// <summary>
        /// Depth sent with SWITCH_PANEL. It resets to 0 on each activation, and back handlers
        /// subtract 1 from it instead of jumping to a fixed panel.
        /// </summary>
        int index;
        /// <summary>
        /// Null until a hire, train or fire handler runs; while it is null,
        /// RefreshStaffCategoryTitle does nothing.
        /// </summary>
        string staffCategoryTitle;
        #endregion
        public override void Activate()
        {
            base.Activate();

            index = 0;
        }

        protected override void RegisterPanels()
        {
            Panels.Add(panel);
            Panels.Add(categoryPanel);
            Panels.Add(manageStaffPanel);
            Panels.Add(boostPanel);

            HidePanels();
        }

        /// <summary>
        /// Only the category and manage panels are hidden; the boost panel's visibility is left as
        /// it is.
        /// </summary>
        void HidePanels()
        {
            categoryPanel.gameObject.SetActive(false);
            manageStaffPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// The main panel's back closes the group through OnPanelClose, while the manage, boost and
        /// category back buttons share OnPanelBack, which steps up one level.
        /// </summary>
        protected override void RegisterActions()
        {
            panel.OnBack += OnPanelClose;
            manageStaffPanel.OnBack += OnPanelBack;
            manageStaffPanel.Train += OnTrainStaff;
            boostPanel.Store += OnStore;
            boostPanel.OnBack += OnPanelBack;
            panel.FacilityBoost += OnShowBoost;

            categoryPanel.OnStaffCategory += OnStaffCategory;
            categoryPanel.OnBack += OnPanelBack;

            panel.Hire += OnShowHire;
            panel.Train += OnShowTrain;
            panel.Fire += OnShowFire;
        }

        protected override void UnregisterActions()
        {
            panel.OnBack -= OnPanelClose;
            manageStaffPanel.OnBack -= OnPanelBack;
            manageStaffPanel.Train -= OnTrainStaff;
            boostPanel.Store -= OnStore;
            boostPanel.OnBack -= OnPanelBack;
            panel.FacilityBoost -= OnShowBoost;

            categoryPanel.OnStaffCategory -= OnStaffCategory;
            categoryPanel.OnBack -= OnPanelBack;

            panel.Hire -= OnShowHire;
            panel.Train -= OnShowTrain;
            panel.Fire -= OnShowFire;
        }

        void OnStore()
        {
            eventsManager.Broacast(
                EventList.SHOW_PANEL,
                            this,
                            new PanelEventArgs(PanelContentList.STORE, "ATM_GENERAL_PANEL_50", false));
        }

        /// <summary>
        /// Example: after Hire (index 1), choosing a category sets index 2 and switches to (2, 0);
        /// back then decrements to 1 and switches to (1, 0).
        /// </summary>
        void OnStaffCategory(ManageStaffPanel.StaffFilter obj)
        {
            index = 2;
            manageStaffPanel.SetFilter(obj);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(2, 0));
        }

        /// <summary>
        /// Enables all three nested panels and targets the boost panel at staff before switching to
        /// (3, 3); back from there goes to index 2.
        /// </summary>
        void OnTrainStaff()
        {
            index = 3;
            categoryPanel.gameObject.SetActive(true);
            manageStaffPanel.gameObject.SetActive(true);
            boostPanel.gameObject.SetActive(true);

            boostPanel.SetData(ItemTarget.Staff);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                                this,
                new SwitchPanelEventArgs(3, 3));
        }

        /// <summary>
        /// The fire, train and hire handlers differ only in title key and mode; each refreshes the
        /// title, then enables the panels and switches to (1, 0).
        /// </summary>
        void OnShowFire()
        {
            index = 1;
            staffCategoryTitle = "ATM_GENERAL_PANEL_72";
            RefreshStaffCategoryTitle();
            categoryPanel.gameObject.SetActive(true);
            manageStaffPanel.gameObject.SetActive(true);

            manageStaffPanel.SetMode(ManageStaffPanel.StaffPanelMode.Fire);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        /// <summary>
        /// Same sequence as OnShowFire with the train key and mode.
        /// </summary>
        void OnShowTrain()
        {
            index = 1;
            staffCategoryTitle = "ATM_GENERAL_PANEL_71";
            RefreshStaffCategoryTitle();
            categoryPanel.gameObject.SetActive(true);
            manageStaffPanel.gameObject.SetActive(true);

            manageStaffPanel.SetMode(ManageStaffPanel.StaffPanelMode.Train);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        /// <summary>
        /// Same sequence as OnShowFire with the hire key and mode.
        /// </summary>
        void OnShowHire()
        {
            index = 1;
            staffCategoryTitle = "ATM_GENERAL_PANEL_70";
            RefreshStaffCategoryTitle();
            categoryPanel.gameObject.SetActive(true);
            manageStaffPanel.gameObject.SetActive(true);

            manageStaffPanel.SetMode(ManageStaffPanel.StaffPanelMode.Hire);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 0));
        }

        /// <summary>
        /// Sets index 1 so one back press returns to 0, and clears the manage panel's mode to None
        /// before targeting the office facility.
        /// </summary>
        void OnShowBoost()
        {
            index = 1;
            HidePanels();

            boostPanel.gameObject.SetActive(true);

            manageStaffPanel.SetMode(ManageStaffPanel.StaffPanelMode.None);
            boostPanel.SetData(ItemTarget.OfficeFacility);

            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(1, 3));
        }

        /// <summary>
        /// Example: from training (index 3), back gives 2 and switches to (2, 0); the category
        /// title is then rebuilt from current office figures and the manage panel is refreshed.
        /// </summary>
        void OnPanelBack()
        {
            index--;
            eventsManager.Broacast(
                EventList.SWITCH_PANEL,
                this,
                new SwitchPanelEventArgs(index, 0));
            RefreshStaffCategoryTitle();
            manageStaffPanel.Refresh();
        }

        void OnPanelClose()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }

        /// <summary>
        /// Example: if the localized text holds {0} and {1}, an office at occupation 3 and capacity
        /// 5 formats 3 and 5 into it.
        /// </summary>
        void RefreshStaffCategoryTitle()
        {
            if (staffCategoryTitle != null)
            {
                PlayerFacilityInfosVO officeVO = playerModel.GetPlayerFacilityInfos(FacilityType.Office);
                categoryPanel.panelTitle.text = string.Format(AirlineTycoonExtensions.ToLocalizedString(staffCategoryTitle), officeVO.Occupation, officeVO.Capacity);
            }
        }
    }
}
