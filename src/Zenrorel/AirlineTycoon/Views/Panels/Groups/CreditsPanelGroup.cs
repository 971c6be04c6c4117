/*
 * Wraps the credits panel as a one-panel group. Its back button broadcasts CLOSE_PANEL, and every
 * activation reloads the panel's content after the base activation has run.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class CreditsPanelGroup : BasePanelGroup
    {
        [Inject]
        CreditsPanel panel;

        #region implemented abstract members of BasePanelGroup

        protected override void RegisterPanels()
        {
            Panels.Add(panel);
        }

        protected override void RegisterActions()
        {
            panel.OnBack += OnPanelBack;
        }

        /// <summary>
        /// LoadContent runs after base.Activate on every activation, so reopening the group reloads
        /// the credits.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            panel.LoadContent();
        }

        #endregion

        protected override void UnregisterActions()
        {
            panel.OnBack -= OnPanelBack;
        }

        void OnPanelBack()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
    }
}
