/*
 * Offers to convert the player's last missing resources. If the first entry of
 * LastMissingResources is positive, the popup redirects to the conversion shop popup instead.
 * Otherwise it shows the second entry and the price from ComputeLastMissingResourcesConvertion. A
 * successful conversion broadcasts RESOURCES_CONVERT_SUCCESS, which StaffPanel uses to retry an
 * upgrade, and then closes; a failed one opens the conversion shop popup.
 */
using UnityEngine;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Managers;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public class ConversionPopupContent : BasePopupContent
	{
		#region Unity properties
		public Text label;
		public PriceComponent buttonPriceComponent;
		#endregion
		
		#region Injected properties
		[Inject] private PlayerModel playerModel = null;
		[Inject] protected EventsManager eventsManager = null;
		[Inject] protected AirlineTycoonConfig config = null;
		#endregion
		
		#region BasePopupContent overrides
		public override void Activate()
		{
			// Example: with missing resources {0, 500}, the label shows 500 and the conversion
			// price; with {3, 500}, the shop popup opens instead.
			if (playerModel.LastMissingResources[0] > 0)
			{
				eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION_SHOP, AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_90"), true));
			}
			else
			{
				label.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_47"), playerModel.LastMissingResources[1].ToFormattedPrice());
				buttonPriceComponent.SetPrice(playerModel.ComputeLastMissingResourcesConvertion(), config.currencySprites, canBeFree:true);
			}
		}

		public override void Deactivate()
		{
			
		}
		#endregion
		
		public void OnButtonPressed()
		{
			if (playerModel.ConvertLastMissingResources())
			{
				// The success event is broadcast before the popup closes, so listeners can act
				// while this popup is still shown.
				eventsManager.Broacast(EventList.RESOURCES_CONVERT_SUCCESS, this);
				Close();
			}
			else
			{
				eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION_SHOP, AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_90"), true));
			}
		}
		
		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
