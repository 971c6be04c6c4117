/*
 * Common base for panels that exposes Show, Hide, Activate and Deactivate hooks for subclasses and
 * a back callback for the panel's owner.
 */
using Zendenor.Core;
using Zendenor.Logs;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using UnityEngine;
using Zenject;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class BasePanel : ZendenorBaseMonoBehaviour, IPanel
	{


		[Inject]
		protected global::AirlineTycoon.AnalyticsManager analyticsManager;
		[Inject]
		protected AudioManager audioManager;
		[Inject]
		protected LogManager log;

		/// <summary>
		/// Invoked by the back button. It is cleared when the panel is destroyed so the owner is no
		/// longer referenced.
		/// </summary>
		public System.Action OnBack;

		/// <summary>
		/// Tracks Show and Hide calls for subclasses.
		/// </summary>
		protected bool IsDisplayed;

		void Back ()
		{
			if (OnBack != null) {
				OnBack ();
			}
		}

		public void OnBackButton ()
		{
			Back ();
		}

		public virtual void Show ()
		{
			IsDisplayed= true;
		}

		public virtual void Hide ()
		{
			IsDisplayed= false;
		}

		public virtual void Activate ()
		{

		}

		public virtual void Deactivate ()
		{

		}

		public void OnDestroy ()
		{
			OnBack = null;
		}

		/// <summary>
		/// Implements IPanel.gameObject explicitly by returning the component's own GameObject.
		/// </summary>
		GameObject IPanel.gameObject 
		{
			get {
				return base.gameObject;
			}
		}
	}
}
