/*
 * Lists the aircraft the player can build in the hangar in a recycled scroller, with a title
 * showing hangar occupancy against capacity. Show and LoadContent copy the craftable airplanes
 * into _data and reload the scroller, which then calls GetCellView to bind each row. A row click
 * goes to OnItemSelected, which asks playerModel to craft and reacts to each result. On a currency
 * shortfall, the panel listens for a successful conversion and then retries the same item. Claim
 * and speed-up events from rows are handled here too.
 */
using System;
using System.Collections.Generic;
using Zendenor.Events;
using EnhancedUI.EnhancedScroller;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using EnhancedUI;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.VO;


namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class CraftPanel : BasePanel, IEnhancedScrollerDelegate
    {
		[Inject]
		DiContainer container;

		[Inject] 
		AirlineTycoonConfig config;

		[Inject] 
		CraftPartItem.Factory partItemFactory;
		
		[Inject] 
		PlayerModel playerModel;

		[Inject] 
		AirplaneModel airplaneModel;

		[Inject] 
		AirplaneStoreItem.Factory itemFactory;

		[Inject]
		EventsManager eventsManager;

		/// <summary>
		/// Remembered so that the retry after a currency conversion crafts the same airplane the
		/// player clicked.
		/// </summary>
		AirplaneStoreItem selectedAirplaneStoreItem;

		public EnhancedScroller scroller;

		EnhancedScrollerCellView cellViewPrefab;
		SmallList<CraftableAirplaneVO> _data;

		List<AirplaneStoreItem> items = new List<AirplaneStoreItem>();

		IList<PlayerPartVO> playerParts;

		public Text titleLabel;

		#region Public Methods

		/// <summary>
		/// Invoked by OnSpeedUp after SelectedCraftingAirplaneId is set; when nothing is
		/// subscribed, the speed-up does nothing further.
		/// </summary>
		public Action Boost;

		[PostInject]
		public void OnPostInject()
		{
			_data = new SmallList<CraftableAirplaneVO>();
			// This single instance is the template handed to scroller.GetCellView for every row.
			cellViewPrefab = itemFactory.Create();
			scroller.container = container;
		}

		public override void Show()
		{
			base.Show();
			UpdateTitle();
			scroller.ScrollPosition = 0;
			LoadContent();
			// Vertical scrolling is turned off while the FTUE is enabled.
			scroller.ScrollRect.vertical = !playerModel.FTUEEnabled;
		}
			
		public override void Hide ()
		{
			base.Hide ();
			// Dropping the listener here means a conversion finishing after the panel closes does
			// not retry crafting.
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
		}
		
		#endregion

		#region Private Methods

		void LoadContent(bool onKeepPosition = false) 
		{
			scroller.Delegate = this;

			// Cleared first so that repeated loads do not append duplicate rows.
			_data.Clear();
			playerParts = this.playerModel.GetPlayerParts();

			items = new List<AirplaneStoreItem>();
			var airplanes = playerModel.GetCraftableAirplanes();

			for(int i = 0; i < airplanes.Count; i++)
				_data.Add (airplanes[i]);

			// A successful craft passes true to keep the scroll position; Show passes false and
			// has already reset it to 0.
			scroller.ReloadData (onKeepPosition);
		}

		void UpdateTitle()
		{
			var info = playerModel.GetPlayerFacilityInfos(FacilityType.Hangar);
			titleLabel.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_26"), info.Occupation, info.Capacity);
		}

		void OnClaim(PlayerAirplaneVO playerAirplane)
		{
			analyticsManager.LogHangarCraftClaim ( int.Parse( playerAirplane.Airplane.Id ) );
            audioManager.PlaySound("ATM_SFX_HANGAR_CRAFT");

			var playerAirplaneId = playerAirplane.Id;

			playerModel.ClaimAirplane(playerAirplane);
			eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_POSITIVE_5"), SystemMessageEventArgs.MessageType.Positive));
			eventsManager.Broacast(EventList.SHOW_AIRPLANE, this, new ShowAirplaneEventArgs(playerAirplaneId,false));
			eventsManager.Broacast(EventList.AIRPLANE_CLAIMED, this);

			scroller.ScrollPosition = 0;
			// Reloads cells without refetching _data or playerParts; only the per-row owned counts
			// in GetCellView are recomputed.
			scroller.ReloadData(false);
			UpdateTitle();
		}

		void OnSpeedUp(PlayerAirplaneVO obj)
		{
			playerModel.SelectedCraftingAirplaneId = obj.Id;

			if(Boost !=  null)
				Boost ();
		}
			
		#endregion

		#region Callbacks

		void OnItemSelected (AirplaneStoreItem item)
		{
			selectedAirplaneStoreItem = item;

			// Results not listed below fall through with no feedback.
			switch(playerModel.CraftAirplane(item.airplaneId))
			{
				case ServiceResult.Success: 
					analyticsManager.LogHangarCraftStart ( int.Parse( item.airplaneId ) );
					audioManager.PlaySound("ATM_SFX_HANGAR_CRAFT");
					LoadContent(true);
					UpdateTitle();
					break;
				case ServiceResult.PartNotAvailable:
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_7"), SystemMessageEventArgs.MessageType.Negative));
					break;
				case ServiceResult.NotEnoughCurrency:
					eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_46"), true));
					eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
					eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
					break;
				case ServiceResult.NotEnoughFacilityCapacity:
					eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_6"), SystemMessageEventArgs.MessageType.Negative));
					break;
			}
		}

		void OnResourcesConvertSuccess (object arg1, EventsManagerArgs arg2)
		{
			// Removed before the retry, because the retry re-adds the listener if currency is
			// still short; this keeps it at one subscription.
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
			OnItemSelected(selectedAirplaneStoreItem);
		}

		public void OnCloseButton() {
			OnBack();
		}
		#endregion

		#region IEnhancedScrollerDelegate

		public int GetNumberOfCells (EnhancedScroller scroller)
		{
			// Gives 1 only while _data is null, which is before OnPostInject creates it.
			return _data != null ? _data.Count : 1;
		}

		public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
		{
			// Every row has the same fixed height.
			return 370;
		}

		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			var storeItem = scroller.GetCellView(cellViewPrefab) as AirplaneStoreItem;
			storeItem.transform.localPosition = Vector3.zero;
			storeItem.name = "Cell " + dataIndex;
			// Recycled views keep their old handlers, so they are removed before being added
			// again; otherwise one click would fire OnItemSelected several times.
			storeItem.Click -= OnItemSelected;
			storeItem.Claim -= OnClaim;
			storeItem.ApplyItems -= OnSpeedUp;
			storeItem.Click += OnItemSelected;
			storeItem.Claim += OnClaim;
			storeItem.ApplyItems += OnSpeedUp;
			storeItem.partItemFactory = partItemFactory;
			storeItem.config = config;

			// Counts owned airplanes of the row's type; for example, two owned planes sharing this
			// row's Airplane.Id give counter 2.
			var counter = 0;
			var playerAirplanes = playerModel.GetPlayerAirplanes();
			foreach (var p in playerAirplanes)
			{
				if (p.Airplane.Id == _data[dataIndex].Airplane.Id) {
					counter++;
				}
			}

			storeItem.Init (_data[dataIndex], playerParts, counter);
			return storeItem;
		}
		#endregion
	}
}
