/*
 * Makes the injected shop panel the only panel of this group. When the player goes back, the group
 * asks for its own closing by broadcasting CLOSE_PANEL with itself as sender.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Panels;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class ShopPanelGroup : BasePanelGroup
    {
        [Inject]
        private ShopPanel panel;


        public ShopPanelGroup()
        {
        }

        protected override void RegisterPanels()
        {
            Panels.Add(panel);
        }

        protected override void RegisterActions()
        {
            panel.OnBack += OnPanelBack;

        }

        protected override void UnregisterActions()
        {
            // This undoes the += in RegisterActions, so that registering again later does not add
            // a second handler.
            panel.OnBack -= OnPanelBack;

        }

        private void OnPanelBack()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
    }
}
