/*
 * Hosts one IPopupContent at a time. Show sets the title and close button, can show the overlay,
 * activates the content and parents it under contentAnchor, then shows the box. Hide can hide the
 * overlay, deactivates the content, detaches it to the scene root and hides the box. The close
 * button only broadcasts CLOSE_POPUP; whoever listens decides what to hide.
 */
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public class PopupBox : ZendenorBaseMonoBehaviour
	{
		#region Unity properties
		public Transform contentAnchor;
		public Text titleLabel;
		public GameObject closeButton;
		#endregion
		
		#region Private properties
		private IPopupContent content;
		#endregion
		
		#region Injected properties
		[Inject("PopupBoxBackgroundOverlay")] private IBackgroundOverlay overlay;
		[Inject] private EventsManager eventsManager = null;
		#endregion
		
		public void OnCloseButtonPressed()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
		
		public void HideCloseButton()
		{
			closeButton.SetActive(false);
		}
		
		public void Hide(bool useOverlay = false)
		{
			// Both branches end in OnHideComplete; the flag only decides whether the overlay is
			// hidden first.
			if (useOverlay)
			{
				overlay.Hide();
				OnHideComplete();
			}
			else
			{
				OnHideComplete();
			}
		}
		
		private void OnHideComplete()
		{
			if (content != null)
			{
				content.Deactivate();
				
				content.gameObject.SetActive(false);
				// Detaching leaves the content object outside the box, ready to be attached to the
				// anchor on a later Show.
				content.gameObject.transform.SetParent(null, false);
			}
			
			gameObject.SetActive(false);
		}
		
		public void Show(IPopupContent content, string title, bool useOverlay, bool showCloseButton)
		{
			if (useOverlay)
			{
				overlay.Show();
			}
			
			titleLabel.text = title;
			closeButton.SetActive(showCloseButton);
			
			// Replaces any content already held without calling its Deactivate.
			this.content = content;
			this.content.gameObject.SetActive(true);
			// Activate runs before the content is parented under the anchor and before the box
			// itself is active.
			this.content.Activate();
			this.content.gameObject.transform.SetParent(contentAnchor, false);
			
			gameObject.SetActive(true);
		}
	}
}
