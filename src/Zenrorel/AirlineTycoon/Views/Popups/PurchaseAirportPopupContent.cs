/*
 * Popup for buying the selected city's airport. Activate runs Init, which loads the city's infos,
 * picks the airport sprite for the city's region and shows its first-level cost. The button calls
 * UnlockCity on the player model. On success it logs the unlock, shows a positive message,
 * confirms the route and closes. When currency is short it opens the resources conversion popup
 * and listens for the conversion to succeed, so it can retry, or for a popup to close, so it can
 * stop listening.
 */
using System.Collections.Generic;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{

	public class PurchaseAirportPopupContent : BasePopupContent
	{
		public Image airport = null;
		public PriceComponent priceComponent;

		[InjectAttribute]
		private AirlineTycoonConfig config = null;
		[InjectAttribute]
		protected EventsManager eventsManager = null;
		[InjectAttribute]
		protected PlayerModel playerModel = null;
		
		private CityInfosVO currentCityInfos;

		public void Init()
		{
			if (playerModel.SelectedCityId != null)
			{
				currentCityInfos = playerModel.GetCityInfos(playerModel.SelectedCityId);
				UpdateCitySprite(currentCityInfos.City.Prefab);
				// The price is a two-entry list: 0, then the cost at index 0 of the city's COSTlvl
				// array.
				priceComponent.SetPrice(new List<int>() {0, currentCityInfos.City.COSTlvl[0]}, config.currencySprites, true);
			}
		}

		private void UpdateCitySprite(string prefabName)
		{
			// A prefab name that matches no case keeps 0, so it gets the same sprite as
			// "NA_Airport". airportSprites must have entries 0 through 6.
			var result = 0;
			switch (prefabName)
			{
				case "NA_Airport":
					result = 0;
					break;
				case "AS_Airport":
					result = 1;
					break;
				case "EU_Airport":
					result = 2;
					break;
				case "SA_Airport":
					result = 3;
					break;
				case "OC_Airport":
					result = 4;
					break;
				case "AR_Airport":
					result = 5;
					break;
				case "AF_Airport":
					result = 6;
					break;
			}
			airport.sprite = config.airportSprites[result];
			airport.SetNativeSize();
		}

		public override void Activate()
		{
			Init();
		}

		public override void Deactivate()
		{
		}

		public void OnButtonPressed()
		{
			var result = playerModel.UnlockCity();
			switch (result)
			{
				case ServiceResult.Success :
					analyticsManager.Log_Airport_Unlocked(int.Parse(currentCityInfos.City.Id));
					eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_POSITIVE_4".ToLocalizedString(), SystemMessageEventArgs.MessageType.Positive));
					eventsManager.Broacast(EventList.BUY_ROUTE_CONFIRMED, this);
					Close();
					break;
				case ServiceResult.NotEnoughCurrency:
					eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION,"ATM_GENERAL_PANEL_46".ToLocalizedString(), true));
					// Both listeners are added on each currency shortfall. Each handler removes
					// its own registration, so the sequence stays balanced.
					eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
					eventsManager.AddListener(EventList.CLOSE_POPUP, OnConversionPopupClosed);
					break;
				case ServiceResult.NotEnoughFacilityCapacity:
					eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_5".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
					break;
			}
		}

		private void OnUnlockResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
		{
			// The handler removes itself before retrying, so if currency is still short the retry
			// can register again without a duplicate.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
			OnButtonPressed();
		}

		private void OnConversionPopupClosed(object arg1, EventsManagerArgs arg2)
		{
			// CLOSE_POPUP from any popup, including this one's own Close after a successful retry,
			// drops both listeners. After that, a later conversion no longer triggers a purchase.
			eventsManager.RemoveListener(EventList.CLOSE_POPUP, OnConversionPopupClosed);
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
		}

		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
