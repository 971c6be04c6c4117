/*
 * Lists the player's airplanes that have no upgrade time remaining in a recycling scroller, and
 * dismantles the one the player taps. After injection, one AirplaneStoreItem is created as the
 * cell template and the scroller gets the DI container. Show refreshes the hangar title, scrolls
 * to the top and rebuilds the list. The scroller then pulls cells through the
 * IEnhancedScrollerDelegate methods below. A tap reaches OnItemSelected, which asks PlayerModel to
 * dismantle the airplane. On success it refreshes the title and the list and broadcasts
 * SHOW_AIRPLANE for the first airplane still owned.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using EnhancedUI;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class DismantlePanel : BasePanel, IEnhancedScrollerDelegate
    {
        #region Inject Properties
        [Inject]
        DiContainer container;
        [Inject]
        AirlineTycoonConfig config;
        [Inject]
        PlayerModel playerModel;
        [Inject]
        AirplaneModel airplaneModel;
        [Inject]
        PartModel partModel;
        [Inject]
        AirplaneStoreItem.Factory itemFactory;
        [Inject]
        EventsManager eventsManager;
        #endregion

        #region Views Properties
        public EnhancedScroller scroller;
        public Text titleLabel;
        #endregion

        #region Private Properties
        private EnhancedScrollerCellView cellViewPrefab;
        /// <summary>
        /// Backing list for the scroller; LoadContent rebuilds it and GetCellView indexes it by
        /// dataIndex.
        /// </summary>
        private SmallList<PlayerAirplaneVO> _data;
        private IList<PlayerPartVO> playerParts;
        private IList<PartVO> parts;
        #endregion

        #region Injected
        [PostInject]
        public void OnPostInject()
        {
            _data = new SmallList<PlayerAirplaneVO>();

            // This single factory-made cell serves as the prefab that the scroller recycles for
            // every row.
            cellViewPrefab = itemFactory.Create();

            scroller.container = container;
        }
        #endregion

        #region Public Methods
        public override void Show()
        {
            base.Show();

            UpdateTitle();
            scroller.ScrollPosition = 0f;
            LoadContent();
        }

        public override void Hide()
        {
            base.Hide();
        }
        #endregion

        #region Private Methods
        private void UpdateTitle()
        {
            PlayerFacilityInfosVO playerFacilityInfosVO = playerModel.GetPlayerFacilityInfos(FacilityType.Hangar);
            // Hangar occupation and capacity fill the format's two slots, e.g. 3 and 10; the title
            // is refreshed after each dismantle because occupation changes.
            titleLabel.text = string.Format("ATM_GENERAL_PANEL_45".ToLocalizedString(), playerFacilityInfosVO.Occupation, playerFacilityInfosVO.Capacity);
        }

        private void LoadContent()
        {
            scroller.Delegate = this;

            _data.Clear();

            parts = partModel.Get();

            IList<PlayerAirplaneVO> playerAirplane = playerModel.GetPlayerAirplanes();
            for (int i = 0; i < playerAirplane.Count; i++)
            {
                // Only airplanes whose upgrade timer is zero are listed, so airplanes in the
                // middle of an upgrade cannot be chosen here.
                if (playerAirplane[i].UpgradeRemainingTime == 0)
                {
                    _data.Add(playerAirplane[i]);
                }
            }

            scroller.ReloadData();
        }

        private void OnItemSelected(AirplaneStoreItem item)
        {
            switch (playerModel.DismantleAirplane(item.airplaneId))
            {
                case ServiceResult.Success:
                    // int.Parse requires the airplane Id to be numeric text; otherwise it throws
                    // before the title and the list are refreshed.
                    analyticsManager.Log_Plane_Reclaimed(int.Parse(item.airplane.Id));
                    UpdateTitle();
                    audioManager.PlaySound("ATM_SFX_HANGAR_DISMANTLE");
                    // Reloading rebuilds the list from the model's updated airplane collection.
                    LoadContent();
                    IList<PlayerAirplaneVO> playerAirplanes = playerModel.GetPlayerAirplanes();
                    string firstAirplaneId = playerAirplanes[0].Id;
                    eventsManager.Broacast(EventList.SHOW_AIRPLANE, this, new ShowAirplaneEventArgs(firstAirplaneId, false)); ;

                    break;

                case ServiceResult.UnkownError:
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_27".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
                    break;

                case ServiceResult.LastAirplane:
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_19".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
                    break;
            }
        }
        #endregion

        #region Public Methods
        public void OnCloseButton()
        {
            OnBack();
        }
        #endregion

        #region IEnhancedScrollerDelegate implementation
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // _data is created in OnPostInject, so this branch only covers a scroller query made
            // before injection completes.
            if (_data == null)
                return 1; // loading
            return _data.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell gets the same fixed height of 370 scroller units.
            return 370;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            AirplaneStoreItem cellView = scroller.GetCellView(cellViewPrefab) as AirplaneStoreItem;
            cellView.transform.localPosition = Vector3.zero;

            cellView.name = "Cell " + dataIndex.ToString();

            // Recycled cells keep their handlers, so removing before adding keeps exactly one
            // OnItemSelected subscription per cell.
            cellView.Click -= OnItemSelected;
            cellView.Click += OnItemSelected;

            cellView.config = config;
            cellView.Init(_data[dataIndex], parts);

            return cellView;
        }
        #endregion
    }
}
