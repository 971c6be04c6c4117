/*
 * Wraps the friends panel as a one-panel group whose back button broadcasts CLOSE_PANEL. It does
 * not override activation, so opening it is left entirely to the base behaviour.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class FriendsPanelGroup : BasePanelGroup
    {
        # region Inner members

        [Inject]
        FriendsPanel panel;

        #endregion

        #region implemented abstract members of BasePanelGroup

        protected override void RegisterPanels()
        {
            Panels.Add(panel);
        }

        protected override void RegisterActions()
        {
            panel.OnBack += OnPanelBack;
        }

        #endregion

        protected override void UnregisterActions()
        {
            panel.OnBack -= OnPanelBack;
        }

        /// <summary>
        /// Nothing is hidden directly; the close happens only through the CLOSE_PANEL broadcast,
        /// with this group as sender.
        /// </summary>
        void OnPanelBack()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
    }
}
