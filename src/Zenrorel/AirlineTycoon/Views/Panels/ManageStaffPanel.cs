/*
 * Lists staff in an EnhancedScroller and acts on a clicked row according to the current mode:
 * hiring, training or firing. SetMode is the hub: it records the mode, rewinds the scroller,
 * registers this panel as the scroller's delegate and rebuilds _data from the player model. The
 * delegate methods then read _data cell by cell. SetFilter and Refresh both go back through
 * SetMode, so the list always matches the current mode and filter. A clicked cell calls
 * OnItemSelected, which remembers the row so that a hire blocked by lack of currency can be
 * retried once a conversion succeeds. OnPostInject must run before any list load, since it creates
 * _data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Models;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    /// <summary>
    /// Acts as its own scroller delegate, so the scroller pulls counts, sizes and cell views from
    /// this panel.
    /// </summary>
    public class ManageStaffPanel : BasePanel, IEnhancedScrollerDelegate
    {

        #region injection
        [Inject]
        public AirlineTycoonConfig config;
        public Text panelTitle;
        [Inject]
        EventsManager eventsManager;
        [Inject]
        private PlayerModel playerModel;
        public Text noStaffLabel;
        /// <summary>
        /// Row from the last click, kept so OnResourcesConvertSuccess can replay the same action
        /// after a currency conversion.
        /// </summary>
        private CrewListItem selectedCrewListItem;

        [Inject]
        DiContainer container;
        [PostInject]
        public void OnPostInject()
        {
            _data = new SmallList<StaffData>();
            scroller.container = container;
        }
        #endregion

        #region public properties

        public EnhancedScroller scroller;
        public EnhancedScrollerCellView cellViewPrefab;
        /// <summary>
        /// Backing list for the scroller, rebuilt in place by the load methods and indexed by
        /// dataIndex in GetCellView.
        /// </summary>
        SmallList<StaffData> _data;
        List<CrewListItem> items = new List<CrewListItem>();
        public StaffPanelMode Mode
        {
            get;
            private set;
        }
        public StaffFilter Filter
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised after a staff member is picked in Train mode; it may be null, since OnTrain
        /// checks for that.
        /// </summary>
        public Action Train;
        #endregion

        void OnTrain()
        {
            if (Train != null)
            {
                Train();
            }
        }

        #region public methods

        public void SetFilter(StaffFilter filter)
        {
            // With filter None the title keeps its previous text; only Pilot and Crew change it.
            if (filter == StaffFilter.Pilot)
            {
                panelTitle.text = Language.Get("ATM_GENERAL_PANEL_2");
            }
            else if (filter == StaffFilter.Crew)
            {
                panelTitle.text = Language.Get("ATM_GENERAL_PANEL_3");
            }
            this.Filter = filter;
            // Reloads the list for the current mode under the new filter.
            SetMode(Mode);
            // Vertical scrolling is off while the player model reports FTUEEnabled.
            scroller.ScrollRect.vertical = !playerModel.FTUEEnabled;
        }
        public void SetFilterPilotButton()
        {
            SetFilter(StaffFilter.Pilot);
        }
        public void SetFilterCrewButton()
        {
            SetFilter(StaffFilter.Crew);
        }
        public override void Hide()
        {
            base.Hide();
            // Drops any pending conversion retry, so a conversion that succeeds after the panel is
            // hidden does not trigger a hire.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
        }
        public override void Activate()
        {
            base.Activate();
        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        private void LoadHirableStaff()
        {
            // Clearing first keeps rows from the previous mode or filter out of the list. With
            // filter None both groups are added, pilots first: 3 pilots and 2 crew give rows 0-2
            // as pilots and rows 3-4 as crew.
            _data.Clear();
            IList<PlayerStaffInfosVO> pilots = playerModel.GetHireableStaff(StaffType.Pilot);
            IList<PlayerStaffInfosVO> crews = playerModel.GetHireableStaff(StaffType.Crew);

            if (this.Filter == StaffFilter.Pilot || this.Filter == StaffFilter.None)
            {
                for (int i = 0; i < pilots.Count; i++)
                {
                    StaffData d = new StaffData();
                    d.vo = pilots[i];
                    d.mode = StaffPanelMode.Hire;
                    d.isCurrentStaff = false;
                    _data.Add(d);
                }
            }
            if (this.Filter == StaffFilter.Crew || this.Filter == StaffFilter.None)
            {
                for (int i = 0; i < crews.Count; i++)
                {
                    StaffData d = new StaffData();
                    d.vo = crews[i];
                    d.mode = StaffPanelMode.Hire;
                    d.isCurrentStaff = false;
                    _data.Add(d);
                }
            }
            // Makes the scroller query GetNumberOfCells and GetCellView again for the new
            // contents.
            scroller.ReloadData();
        }

        private void LoadHiredStaff(StaffPanelMode mode)
        {
            _data.Clear();
            // Only staff with InUse status are listed, and the given mode (Train or Fire) is
            // copied into every row's data.
            IList<PlayerStaffInfosVO> pilots = playerModel.GetPlayerStaffInfos(StaffType.Pilot, StaffStatus.InUse);
            IList<PlayerStaffInfosVO> crews = playerModel.GetPlayerStaffInfos(StaffType.Crew, StaffStatus.InUse);

            if (this.Filter == StaffFilter.Pilot || this.Filter == StaffFilter.None)
            {
                for (int i = 0; i < pilots.Count; i++)
                {
                    StaffData d = new StaffData();
                    d.vo = pilots[i];
                    d.mode = mode;
                    d.isCurrentStaff = false;
                    _data.Add(d);
                }
            }
            if (this.Filter == StaffFilter.Crew || this.Filter == StaffFilter.None)
            {
                for (int i = 0; i < crews.Count; i++)
                {
                    StaffData d = new StaffData();
                    d.vo = crews[i];
                    d.mode = mode;
                    d.isCurrentStaff = false;
                    _data.Add(d);
                }
            }
            scroller.ReloadData();

        }

        private void OnItemSelected(CrewListItem obj)
        {
            selectedCrewListItem = obj;
            // The mode at click time decides the action, not the mode stored in the row's
            // StaffData.
            switch (Mode)
            {
                case StaffPanelMode.Hire:
                    HireStaff(obj);
                    break;
                case StaffPanelMode.Train:
                    // The selection is stored on the player model before the Train callback fires.
                    playerModel.SelectStaff(obj.StaffId);
                    OnTrain();
                    break;
                case StaffPanelMode.Fire:
                    FireStaff(obj);
                    break;
            }
        }

        void FireStaff(CrewListItem obj)
        {
            var result = playerModel.FireStaff(obj.StaffId);
            // Any result other than Success returns with no log, sound or refresh, leaving the
            // list as it was.
            if (result != ServiceResult.Success)
            {
                return;
            }
            // StaffId must be a numeric string here, or int.Parse throws.
            analyticsManager.Log_Staff_Fired(int.Parse(obj.StaffId));
            audioManager.PlaySound("ATM_SFX_OFFICE_FIRE");

            // Reloads in Fire mode so the list reflects the model after the firing.
            LoadHiredStaff(StaffPanelMode.Fire); //refresh
            noStaffLabel.gameObject.SetActive(_data.Count == 0);
        }

        void HireStaff(CrewListItem obj)
        {
            // UnlockStaff performs the hire; three results are handled below, and any other result
            // does nothing.
            var result = playerModel.UnlockStaff(obj.StaffId);
            switch (result)
            {
                case ServiceResult.Success:
                    analyticsManager.Log_Staff_Hired(int.Parse(obj.StaffId));
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_POSITIVE_3".ToLocalizedString(), SystemMessageEventArgs.MessageType.Positive));
                    audioManager.PlaySound("ATM_SFX_OFFICE_HIRE");
                    LoadHirableStaff(); //refresh
                    noStaffLabel.gameObject.SetActive(_data.Count == 0);
                    break;
                case ServiceResult.NotEnoughCurrency:
                    eventsManager.Broacast(EventList.SHOW_POPUP, this,
                        new PopupEventArgs(
                            PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));
                    // The retry is armed only on a currency shortage, in place of any earlier one.
                    // OnResourcesConvertSuccess unsubscribes itself, so each shortage allows one retry.
                    eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    break;
                case ServiceResult.NotEnoughFacilityCapacity:
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_4".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
                    break;
            }
        }

        void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
        {
            // Unsubscribing before the replay matters: if the retried hire runs short again,
            // HireStaff subscribes afresh rather than leaving a second registration.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
            // The replay goes through OnItemSelected, so the retry uses whatever Mode is current.
            OnItemSelected(selectedCrewListItem);
        }

       

        public void SetMode(StaffPanelMode mode)
        {
            Mode = mode;
            // Every newly loaded list starts from the top.
            scroller.ScrollPosition = 0;
            scroller.Delegate = this;
            switch (mode)
            {
                case StaffPanelMode.Hire:
                    LoadHirableStaff();
                    break;
                case StaffPanelMode.Train:
                    LoadHiredStaff(mode);
                    break;
                case StaffPanelMode.Fire:
                    LoadHiredStaff(mode);
                    break;
                // Mode None loads nothing, leaving _data and the scroller with their previous
                // contents.
                default:
                    break;
            }
            // Runs after loading, so the empty-state label reflects the list just built.
            noStaffLabel.gameObject.SetActive(_data.Count == 0);
        }
        #endregion
        #region EnhancedScroller Handlers

        /// <summary>
        /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
        /// </summary>
        /// <param name="scroller">The scroller that is asking for the data size.</param>
        /// <returns>The number of cells</returns>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (_data == null)
                return 1;

            return _data.Count;
        }
        /// <summary>
        /// This tells the scroller what the size of a given cell will be. Every cell here has the same size.
        /// </summary>
        /// <param name="scroller">The scroller requesting the cell size.</param>
        /// <param name="dataIndex">The index of the data that the scroller is requesting.</param>
        /// <returns>The size of the cell</returns>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every row is a fixed 200 units tall, whatever the dataIndex.
            return 200f;

        }
        /// <summary>
        /// This tells the scroller to get the cell view for a particular cell.
        /// </summary>
        /// <param name="scroller">The scroller requesting the cell view</param>
        /// <param name="dataIndex">The index of the data object for the cell</param>
        /// <param name="cellIndex">The index of the cell relative to the other visible cells in the scroller</param>
        /// <returns>The cell view instance to use for the cell</returns>
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // EnhancedScroller reuses recycled cells, so everything set below must be reset for
            // the new dataIndex.
            CrewListItem cellView = scroller.GetCellView(cellViewPrefab) as CrewListItem;
            cellView.transform.localPosition = Vector3.zero;
            cellView.name = "Cell " + dataIndex.ToString();
            // Removing the handler before adding it keeps a recycled cell from holding two
            // subscriptions and calling OnItemSelected twice per click.
            cellView.Click -= OnItemSelected;
            cellView.Click += OnItemSelected;
            cellView.config = config;
            cellView.SetData(_data[dataIndex]);
            return cellView;

        }
        #endregion


        public enum StaffPanelMode
        {
            None,
            Hire,
            Train,
            Fire
        }

        public enum StaffFilter
        {
            /// <summary>
            /// None shows pilots and crews together.
            /// </summary>
            None,
            Pilot,
            Crew
        }

        /// <summary>
        /// Rebuilds the list for the current mode and filter, and rewinds the scroll position to
        /// the top.
        /// </summary>
        internal void Refresh()
        {
            SetMode(Mode);
        }
    }
}
