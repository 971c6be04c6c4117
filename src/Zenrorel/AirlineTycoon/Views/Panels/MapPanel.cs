/*
 * Shows the player's city map with airplane routes and drives the map facility's title, upgrade
 * and boost controls. Activate fills the map from the player model, centers it and subscribes to
 * map clicks, the per-second tick, the upgrade component and the BUY_ROUTE_CONFIRMED event;
 * Deactivate undoes those subscriptions and clears the map. Each second the title, airport markers
 * and upgrade component are refreshed from the facility info fetched in Activate. Airport clicks
 * record the selected city and raise ShowAirport, and failed upgrades for lack of currency open a
 * conversion popup and retry once conversion succeeds.
 */
using System;
using Zendenor;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenject;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Views.Components;
using UnityEngine.UI;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class MapPanel : BasePanel
	{
		public Action FacilityBoost;

		[Inject]
		private global::AirlineTycoon.AnalyticsManager analyticsManager;
		[Inject]
		private EventsManager eventsManager;
		[Inject]
		private PlayerModel playerModel;
		[Inject]
		private TimeManager timeManager;

		public Text titleLabel;
		public MapComponent map;
		public UpgradeFacilityComponent upgradeFacilityComponent;

		public Action ShowAirport;

		private MapAirport currentAirport;

		private PlayerFacilityInfosVO playerFacilityInfosVO;

		public void OnShowAirport()
		{
			if (ShowAirport != null)
			{
				ShowAirport();
			}
		}

		/// <summary>
		/// Fills the map with city data first, then draws the routes of every player airplane on
		/// top of it.
		/// </summary>
		public void Warmup()
		{
			var cities = playerModel.GetCitiesInfos();
			map.Init(cities);

			var airplanes = playerModel.GetPlayerAirplanes();
			map.DrawRoutes(airplanes, true);
		}

		public override void Activate()
		{
			base.Activate();
			eventsManager.AddListener(EventList.BUY_ROUTE_CONFIRMED, OnBuyRoute);
			Warmup();
			map.AirportSelect += OnAirportPressed;
			timeManager.SecondElapsed += OnSecondElapsed;
			// This one facility info object is kept and passed to every later title and component
			// refresh, including after an upgrade.
			playerFacilityInfosVO =  playerModel.GetPlayerFacilityInfos(FacilityType.Map);
			UpdateTitle(playerFacilityInfosVO);
			upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
			upgradeFacilityComponent.Boost += OnFacilityBoost;
			upgradeFacilityComponent.Upgrade += OnFacilityUpgrade;

			var currentAirplane = playerModel.GetCurrentPlayerAirplane();
			// A player with no current airplane, or one with FTUEEnabled set, is centered on the
			// default city; otherwise the map opens on the airplane's current city.
			if (currentAirplane == null || playerModel.FTUEEnabled)
			{
				map.CenterOnAirport(playerModel.DefaultCity);
			}
			else
			{
				map.CenterOnAirport(currentAirplane.CurrentCityInfos.City);
			}
		}

		public override void Hide()
		{
			base.Hide();

			// The conversion listener is only registered after a failed upgrade, so hiding the
			// panel drops a pending retry.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
		}

		private void UpdateTitle(PlayerFacilityInfosVO playerFacilityInfosVO)
		{
			titleLabel.text = string.Format( "ATM_GENERAL_PANEL_32".ToLocalizedString(), playerFacilityInfosVO.Occupation, playerFacilityInfosVO.Capacity);
		}

		public override void Deactivate()
		{
			base.Deactivate();

			eventsManager.RemoveListener(EventList.BUY_ROUTE_CONFIRMED, OnBuyRoute);
			map.Clear();
			map.AirportSelect -= OnAirportPressed;
			timeManager.SecondElapsed -= OnSecondElapsed;
			upgradeFacilityComponent.Boost -= OnFacilityBoost;
			upgradeFacilityComponent.Upgrade -= OnFacilityUpgrade;
		}

		private void OnFacilityUpgrade()
		{
			// Results other than Success and NotEnoughCurrency fall through with no feedback.
			switch (playerModel.UpgradeFacility(FacilityType.Map))
			{
			case ServiceResult.Success:
				upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
				analyticsManager.LogMapUpgrade();
				break;

			case ServiceResult.NotEnoughCurrency:
				eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));
				// Removing before adding keeps repeated currency failures from stacking several
				// retry registrations.
				eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
				eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
				break;
			}
		}

		private void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
		{
			// Unregistering before retrying makes the listener one-shot; if the retry still fails,
			// OnFacilityUpgrade registers it again.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
			OnFacilityUpgrade();
		}

		private void OnFacilityBoost()
		{
			if (FacilityBoost != null)
			{
				FacilityBoost();
			}
		}

		private void OnSecondElapsed()
		{
			UpdateTitle(playerFacilityInfosVO);
			map.RefreshAirports();
			upgradeFacilityComponent.Refresh(playerFacilityInfosVO , true);
		}

		private void OnBuyRoute(object arg1, EventsManagerArgs arg2)
		{
			currentAirport.Refresh();
		}

		/// <summary>
		/// Both branches store the city id and raise ShowAirport, but only an open airport becomes
		/// currentAirport, the marker OnBuyRoute refreshes.
		/// </summary>
		private void OnAirportPressed(MapAirport obj)
		{
			switch (obj.Data.Status)
			{
			case CityStatus.Open:
				currentAirport = obj;
				playerModel.SelectedCityId = obj.Data.City.Id;
				OnShowAirport();
				break;
			default:
				playerModel.SelectedCityId = obj.Data.City.Id;
				OnShowAirport();
				break;
			}
		}
	}
}
