using System.Collections.Generic;
using Zendenor.Events;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
	/// <summary>
	/// Base panel group.
	/// </summary>
	public abstract class BasePanelGroup : IInitializable, IPanelGroup
	{
		#region Injections
		[Inject]
		protected EventsManager eventsManager;
        #endregion
        #region Private methods
        /// <summary>
        /// Registers the panels into the group.
        /// </summary>
        protected abstract void RegisterPanels();
        
        /// <summary>
        /// Registers the actions for the mediator.
        /// </summary>
        protected abstract void RegisterActions();
        
        /// <summary>
        /// Unregisters the actions for the mediator.
        /// </summary>
        protected abstract void UnregisterActions();
        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Zenrorel.AirlineTycoon.Views.Panels.Groups.BasePanelGroup"/> class.
		/// </summary>
		public BasePanelGroup()
		{
			this.Panels = new List<IPanel>();
		}

		/// <summary>
		/// Gets the panels.
		/// </summary>
		/// <value>The panels.</value>
		public IList<IPanel> Panels { get; protected set; }

		/// <summary>
		/// Setup this instance.
		/// </summary>
		public virtual void Setup()
		{
		}

		/// <Summary>
		/// Initialize this instance
		/// </Summary>
		public void Initialize()
		{
			this.RegisterPanels();
		}

		/// <summary>
		/// Activate this instance.
		/// </summary>
		public virtual void Activate()
		{
			this.RegisterActions();
		}

		/// <summary>
		/// Deactivate this instance.
		/// </summary>
		public virtual void Deactivate()
		{
			this.UnregisterActions();
		}
	}
}
