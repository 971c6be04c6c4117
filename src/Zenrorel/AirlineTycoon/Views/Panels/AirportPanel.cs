/*
 * Shows details for the player's selected city and lets the player unlock or upgrade it. Init
 * fills the panel from the city's info: title, buy or level-required state, part icons, airport
 * sprite and any active event banner. While the panel is shown, the time manager's per-second tick
 * refreshes the passenger and terminal counts. Unlock and upgrade go through the player model.
 * When currency is short, a conversion popup is broadcast and a listener is registered once, so
 * that a successful conversion retries the same action. Activate and Deactivate attach and detach
 * the upgrade component's callbacks and drop any pending retry listener.
 */
using Zendenor.Core;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{


	public class AirportPanel : BasePanel
	{


		/// <summary>
		/// Raised when the upgrade component's boost is pressed, so the owner of the panel can
		/// react.
		/// </summary>
		public System.Action Boost;

		/// <summary>
		/// Index 0 is the banner for negative city events. Index 1 is used for every other event
		/// type.
		/// </summary>
		public Sprite [] eventSprites;

		public Image eventBackground;
		public Text eventNameLabel;

		public Image airport;

		public Text UpgradeTitleLabel;
		public Components.UpgradeAirportComponent upgradeAirportComponent;

		public Components.PriceComponent priceComponent;

		public GameObject buyButton;
		public GameObject levelRequieredLabel;

		public Text DestinationPopularityLabel;
		public Text TerminalsLabel;

		public Text PanelTitleLabel;

		/// <summary>
		/// Part icon slots, filled in order from the city's part ids. Unused slots are hidden.
		/// </summary>
		public GameObject[] parts;

		public GameObject levelIcon;
		public Text levelLabel;

		/// <summary>
		/// Set by Init. Until then, RefreshDemand returns without doing anything.
		/// </summary>
		private CityInfosVO currentCityInfos;

		[Inject]
		private GameConfigVO gameConfig;

		[Inject]
		private PlayerModel playerModel;

		[Inject]
		protected EventsManager eventsManager;

		[Inject]
		private CityModel cityModel;

		[Inject]
		private AirlineTycoonConfig config;

		[Inject]
		private TimeManager timeManager;

		public override void Show ()
		{
			// Subscribing here and unsubscribing in Hide means the per-second refresh runs only
			// while the panel is displayed.
			base.Show ();
			//manage timer
			timeManager.SecondElapsed += OnSecondElapsed;
		}

		public override void Hide ()
		{
			base.Hide ();
			//remove timer
			timeManager.SecondElapsed -= OnSecondElapsed;
		}

		public override void Activate ()
		{
			upgradeAirportComponent.Boost += OnBoost;
			upgradeAirportComponent.Upgrade += OnUpgrade;
		}

		public override void Deactivate ()
		{
			upgradeAirportComponent.Boost -= OnBoost;
			upgradeAirportComponent.Upgrade -= OnUpgrade;
			
			// Both retry listeners are removed so that a conversion finishing after the panel is
			// deactivated does not retry an unlock or upgrade.
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUpgradeResourcesConvertSuccess);
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
		}

		public void Init()
		{
			// Nothing is filled in when no city is selected, so the panel keeps whatever it showed
			// before.
			if (playerModel.SelectedCityId != null) {
				currentCityInfos = playerModel.GetCityInfos (playerModel.SelectedCityId);
				if (currentCityInfos.Status != CityStatus.Locked) {
					PanelTitleLabel.text = currentCityInfos.City.Name.ToLocalizedString ();
					buyButton.SetActive(false);
					levelRequieredLabel.SetActive(false);

					upgradeAirportComponent.gameObject.SetActive (true);
					UpgradeTitleLabel.text = string.Format ("ATM_GENERAL_PANEL_137".ToLocalizedString (), currentCityInfos.City.Name.ToLocalizedString ());
					upgradeAirportComponent.Refresh (currentCityInfos, false);
					
				} else {
					PanelTitleLabel.text = string.Format ("ATM_GENERAL_PANEL_136".ToLocalizedString (), currentCityInfos.City.Name.ToLocalizedString ());

					// The level icon is hidden for locked cities. RefreshDemand shows it again
					// only for Useable cities.
					levelIcon.SetActive (false);
					upgradeAirportComponent.gameObject.SetActive (false);
					if (currentCityInfos.City.UnlockAfterLevel <= playerModel.Level) {
						buyButton.SetActive (true);
						levelRequieredLabel.SetActive (false);
						// The price list puts 0 in the first slot and the city's first-level cost
						// in the second.
						priceComponent.SetPrice (new List<int> () { 0, currentCityInfos.City.COSTlvl [0] }, config.currencySprites, true);
					} else {
						levelRequieredLabel.SetActive (true);
						levelRequieredLabel.GetComponent<Text> ().text = string.Format ("ATM_GENERAL_PANEL_117".ToLocalizedString (), currentCityInfos.City.UnlockAfterLevel);
						buyButton.SetActive (false);
					}
				}

				int index = 0;
				foreach(GameObject go in parts){
					if(index < currentCityInfos.City.PartsId.Count){
						go.gameObject.SetActive(true);
						// Each part id is a numeric string used as an index into
						// config.partsSprites.
						go.GetComponent<Image>().sprite = config.partsSprites[int.Parse(currentCityInfos.City.PartsId[index])];
						index++;
					} else {
						go.gameObject.SetActive(false);
					}
				}

				// A city with no parts still shows one icon: the first slot displays the no-parts
				// image.
				if(currentCityInfos.City.PartsId.Count == 0){
					parts[0].SetActive(true);
					parts[0].GetComponent<Image>().sprite = config.NoPartsIcon;
				}
				

				RefreshDemand ();

				UpdateCitySprite (currentCityInfos.City.Prefab);

				if(currentCityInfos.Event != null){
					eventBackground.gameObject.SetActive(true);
					if(currentCityInfos.Event.Type == Configs.EventType.Negative){
						eventBackground.sprite = eventSprites[0];
					} else {
						eventBackground.sprite = eventSprites[1];
					}
					eventNameLabel.text = currentCityInfos.Event.Description.ToLocalizedString() + " " + currentCityInfos.EventRemainingTime.ToTimeString(false);
				} else {
					eventBackground.gameObject.SetActive(false);
				}
			}
		}

		void OnUpgrade ()
		{
			ServiceResult result = playerModel.UpgradeCity ();
			switch (result) {
			case ServiceResult.Success:
				upgradeAirportComponent.Refresh (currentCityInfos, false);
				break;
			case ServiceResult.NotEnoughCurrency:
				// Removing the listener before adding it keeps a single subscription, even if the
				// player is short of currency several times.
				eventsManager.Broacast (EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));
				eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUpgradeResourcesConvertSuccess);
				eventsManager.AddListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUpgradeResourcesConvertSuccess);
				break;
			}
		}

		void OnBoost ()
		{
			if (Boost != null) {
				Boost ();
			}
		}

		void OnSecondElapsed ()
		{
			RefreshDemand ();
		}

		/// <summary>
		/// Called once from Init and then every second while the panel is shown.
		/// </summary>
		public void RefreshDemand ()
		{
			
			if (currentCityInfos == null) {
				return;
			}

			if (currentCityInfos.Status == CityStatus.Useable) {
				upgradeAirportComponent.Refresh (currentCityInfos, true);
				levelIcon.SetActive (true);
				levelLabel.text = currentCityInfos.Level.ToString();
			}

			// Passengers is truncated to an int for display. For example, 12.8 out of 50 shows as
			// "12/50".
			DestinationPopularityLabel.text = ((int)currentCityInfos.Passengers).ToString () + "/" + currentCityInfos.MaxPassengers.ToString();
			TerminalsLabel.text = string.Format ("ATM_GENERAL_PANEL_158".ToLocalizedString (), (currentCityInfos.PlayerAirplanes.Count).ToString(), currentCityInfos.Terminals.ToString());
			// The terminal text turns red once airplanes fill or exceed the terminals; for
			// example, 3 airplanes with 3 terminals is shown in red.
			if (currentCityInfos.PlayerAirplanes.Count >= currentCityInfos.Terminals) {
				TerminalsLabel.text = "<color=#ff0000ff>"+TerminalsLabel.text+"</color>";
			}
		}


		void UpdateCitySprite (string prefabName)
		{
			// A prefab name that matches none of the cases keeps index 0.
			int index = 0;
			switch(prefabName)
			{
			case "NA_Airport":
				index = 0;
				break;
			case "AS_Airport":
				index = 1;
				break;
			case "EU_Airport":
				index = 2;
				break;
			case "SA_Airport":
				index = 3;
				break;
			case "OC_Airport":
				index = 4;
				break;
			case "AR_Airport":
				index = 5;
				break;
			case "AF_Airport":
				index = 6;
				break;
			}
			airport.sprite = config.airportSprites[index];
			// Resizes the image to the chosen sprite, since the airport sprites may differ in
			// size.
			airport.SetNativeSize();
		}

		public void OnActivateButtonPressed ()
		{
			ServiceResult result = playerModel.UnlockCity ();
			switch (result) {
			case ServiceResult.Success:
				analyticsManager.Log_Airport_Unlocked (int.Parse(currentCityInfos.City.Id));
				// The positive notice is shown by any DISPLAY_SYSTEM_MESSAGE listener, such as the
				// HUD message mediator. The panel then closes through its back handler.
				eventsManager.Broacast (EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs ("ATM_ALERT_POSITIVE_4".ToLocalizedString (), SystemMessageEventArgs.MessageType.Positive));
				eventsManager.Broacast (EventList.BUY_ROUTE_CONFIRMED, this);
				OnBackButton ();
				break;
			case ServiceResult.NotEnoughCurrency:
				eventsManager.Broacast (EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));
				eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
				eventsManager.AddListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
				break;
			case ServiceResult.NotEnoughFacilityCapacity:
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_5".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
				break;
			}

		}

		/// <summary>
		/// Runs once per successful conversion: the listener removes itself and then retries the
		/// unlock. If the retry is still short of currency, it registers again.
		/// </summary>
		void OnUnlockResourcesConvertSuccess (object arg1, EventsManagerArgs arg2)
		{
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUnlockResourcesConvertSuccess);
			OnActivateButtonPressed ();
		}

		void OnUpgradeResourcesConvertSuccess (object arg1, EventsManagerArgs arg2)
		{
			// Same one-shot retry as the unlock path, but it repeats the upgrade.
			eventsManager.RemoveListener (EventList.RESOURCES_CONVERT_SUCCESS, OnUpgradeResourcesConvertSuccess);
			OnUpgrade ();
		}
	}
}
