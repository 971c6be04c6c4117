/*
 * Shows the office facility: a title with occupation and capacity, and an upgrade component that
 * is refreshed every second while the panel is active. The hire, train, fire and boost buttons
 * only raise the matching Action, so an outside listener does the work. Train and fire appear from
 * levels 6 and 10; below those levels a locked label naming the level is shown instead. If an
 * upgrade lacks currency, the panel opens the resources conversion popup and listens for
 * RESOURCES_CONVERT_SUCCESS to retry the upgrade once.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zendenor.Core;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenject;
using Zenrorel.AirlineTycoon.Managers;
using System;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Events;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class StaffPanel : BasePanel
	{
		#region Unity properties
		public Text titleLabel;
		public Action Hire;
		public Action Train;
		public Action Fire;
		public Action FacilityBoost;

		public UpgradeFacilityComponent upgradeFacilityComponent;
		public Text trainLockedLabel;
		public Text fireLockedLabel;
		public GameObject trainButton;
		public GameObject fireButton;
		#endregion

		#region Injected properties
		[Inject] private global::AirlineTycoon.AnalyticsManager analyticsManager = null;
		[Inject] private EventsManager eventsManager = null;
		[Inject] private PlayerModel playerModel = null;
		[Inject] private TimeManager timeManager = null;
		#endregion

		#region Private properties
		private PlayerFacilityInfosVO playerFacilityInfosVO;
		#endregion

		public override void Hide()
		{
			base.Hide ();
			// Drops a pending upgrade retry, so a conversion finished after the panel is hidden no
			// longer upgrades the office.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
		}

		public override void Activate()
		{
			base.Activate();
			
			timeManager.SecondElapsed += OnSecondElapsed;

			// Kept in a field so the per-second refresh and the upgrade handler reuse the same
			// office info.
			playerFacilityInfosVO = playerModel.GetPlayerFacilityInfos(FacilityType.Office);

			UpdateTitle(playerFacilityInfosVO);
			upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
			upgradeFacilityComponent.Boost += OnFacilityBoost;
			upgradeFacilityComponent.Upgrade += OnFacilityUpgrade;

			// Both labels use the same locked-text template filled with the unlock level: 6 for
			// training, 10 for firing.
			trainLockedLabel.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_117"), 6);
			fireLockedLabel.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_117"), 10);

			// Example: at level 5 the train locked label is shown and the train button hidden; at
			// level 6 this flips.
			trainLockedLabel.gameObject.SetActive(playerModel.Level < 6);
			trainButton.gameObject.SetActive(playerModel.Level >= 6);

			fireLockedLabel.gameObject.SetActive(playerModel.Level < 10);
			fireButton.gameObject.SetActive(playerModel.Level >= 10);
		}

		private void UpdateTitle(PlayerFacilityInfosVO playerFacilityInfosVO)
		{
			titleLabel.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_14"), playerFacilityInfosVO.Occupation, playerFacilityInfosVO.Capacity);
		}

		public override void Deactivate()
		{
			base.Deactivate();

			timeManager.SecondElapsed -= OnSecondElapsed;

			upgradeFacilityComponent.Boost -= OnFacilityBoost;
			upgradeFacilityComponent.Upgrade -= OnFacilityUpgrade;
		}

		private void OnFacilityUpgrade()
		{
			// Results other than Success and NotEnoughCurrency change nothing on the panel.
			switch (playerModel.UpgradeFacility(FacilityType.Office))
			{
				case ServiceResult.Success:
					upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
					analyticsManager.LogOfficeUpgrade();
					break;
				case ServiceResult.NotEnoughCurrency:
					eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_46"), true));
					// Removing before adding leaves at most one subscription, even if the upgrade
					// runs short of currency several times.
					eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
					eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
					break;
			}
		}

		private void OnResourcesConvertSuccess(object sender, EventsManagerArgs args)
		{
			// Unsubscribes before retrying, so a retry that runs short of currency again registers
			// one fresh listener.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
			OnFacilityUpgrade();
		}
		
		private void OnFacilityBoost()
		{
			if (FacilityBoost != null)
				FacilityBoost();
		}
		
		private void OnSecondElapsed()
		{
			UpdateTitle(playerFacilityInfosVO);
			// This refresh passes true, while the calls from Activate and from a successful
			// upgrade pass false.
			upgradeFacilityComponent.Refresh(playerFacilityInfosVO, true);
		}

		public void OnHire()
		{
			if (Hire != null)
				Hire();
		}

		public void OnTrain()
		{
			if (Train != null)
				Train();
		}

		public void OnFire()
		{
			if (Fire != null)
				Fire();
		}
	}
}
