/*
 * Tells the player how much of the first missing resource they lack. Its button opens the shop
 * panel and then closes this popup.
 */
using UnityEngine;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using UnityEngine.UI;
using Zenject;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Managers;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public class ConversionShopPopupContent : BasePopupContent
	{
		#region Unity properties
		public Text label;
		#endregion
		
		#region Injected properties
		[Inject] private PlayerModel playerModel = null;
		[Inject] protected EventsManager eventsManager = null;
		[Inject] protected AirlineTycoonConfig config = null;
		#endregion
		
		#region BasePopupContent overrides
		public override void Activate()
		{
			label.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_91"), playerModel.LastMissingResources[0].ToFormattedPrice());
		}

		public override void Deactivate()
		{
			
		}
		#endregion
		
		public void OnButtonPressed()
		{
			// The panel title is passed as the raw key, not through ToLocalizedString as the popup
			// texts are.
			eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.SHOP, "ATM_GENERAL_PANEL_10", false));
			Close();
		}
		
		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
