/*
 * Takes a friend's code from the input field, lowercases it and adds it as a friend through the
 * player model, logging a referral. An empty code, or one equal to the player's own UniqId,
 * broadcasts a negative system message instead. Every press closes the popup, whatever the
 * outcome, and the field is cleared on both activation and deactivation.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zendenor.Events;
using Zendenor.Services;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public class AddFriendPopupContent : BasePopupContent
	{
		#region Injected properties
		[Inject] private EventsManager eventsManager = null;
		[Inject] private PlayerModel playerModel = null;
		[Inject] public global::AirlineTycoon.AnalyticsManager analyticsManager = null;
		#endregion
		
		#region Unity Properties
		public InputField input;
		#endregion

		#region BasePopupContent overrides
		public override void Activate()
		{
			input.text = string.Empty;
		}

		public override void Deactivate()
		{
			input.text = string.Empty;
		}
		#endregion
		
		public void OnButtonPressed()
		{
			string couponCode = input.text.ToLower();

			if (couponCode == string.Empty)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_23"), SystemMessageEventArgs.MessageType.Negative));
			}
			else if (couponCode == playerModel.UniqId)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_24"), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				analyticsManager.LogReferralAdd ();
				playerModel.AddFriend(couponCode);
			}
				
			Close();
		}
		
		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
