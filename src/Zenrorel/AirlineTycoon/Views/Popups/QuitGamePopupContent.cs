/*
 * Quit confirmation popup: its button broadcasts its own close request and then calls
 * Application.Quit. Activation and deactivation do nothing.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{

	public class QuitGamePopupContent : BasePopupContent
	{
		[InjectAttribute]
		protected EventsManager eventsManager;

		public override void Activate()
		{

		}

		public override void Deactivate()
		{

		}

		public void OnButtonPressed()
		{
			Close();
			Application.Quit();
		}

		private void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
