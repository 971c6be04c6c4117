/*
 * Base for popup contents: it exposes the component's GameObject through IPopupContent and
 * requires Activate and Deactivate, which PopupBox calls when it shows and hides the content.
 */
using UnityEngine;
using Zendenor.Core;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	public abstract class BasePopupContent : ZendenorBaseMonoBehaviour, IPopupContent
	{
		GameObject IPopupContent.gameObject { get { return base.gameObject; } }

		#region Injected properties
		[Inject] protected global::AirlineTycoon.AnalyticsManager analyticsManager;
		#endregion

		public abstract void Activate();
		public abstract void Deactivate();
	}
}
