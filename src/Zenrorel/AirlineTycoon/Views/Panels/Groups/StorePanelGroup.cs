/*
 * Runs purchases for the store panel through the player model. A sale that succeeds is logged to
 * analytics and shown on the item. When currency is short, the group opens the
 * resources-conversion popup and waits for one conversion success, then tries the same item again.
 * The item the player picked is kept in selectedItem between those two steps.
 */
using AirlineTycoon;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.Panels;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
    public class StorePanelGroup : BasePanelGroup
    {


        [Inject]
        private AnalyticsManager analyticsManager; 

        [Inject]
        private StorePanel storePanel;

        [Inject]
        private PlayerModel model;

        /// <summary>
        /// Holds the last item the player tried to buy, so OnResourcesConvertSuccess can try it
        /// again after a conversion.
        /// </summary>
        private StoreItem selectedItem;



        public StorePanelGroup()
        {
        }

        protected override void RegisterPanels()
        {
            Panels.Add(storePanel);
        }

        public override void Activate()
        {
            // The store content is loaded before base.Activate runs.
            storePanel.LoadContent();
            base.Activate();
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // Removes a retry that may still be waiting, so a conversion made after the store
            // closes does not buy the old item.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
        }

        protected override void RegisterActions()
        {
            storePanel.PurchaseItem += OnPurchaseItem;
            storePanel.OnBack += OnPanelClose;

        }

        protected override void UnregisterActions()
        {
            storePanel.PurchaseItem -= OnPurchaseItem;
            storePanel.OnBack -= OnPanelClose;
        }



        private void OnPurchaseItem(StoreItem obj)
        {
            selectedItem = obj;
            switch(model.BuyItem(obj.Item.Item.Id))
            {
                case ServiceResult.Success:
                    // The item id is a string in the model, but analytics needs an int. int.Parse
                    // throws if the id is not numeric, and that would skip obj.Increment().
                    analyticsManager.LogItemPurchase(int.Parse(obj.Item.Item.Id));
                    obj.Increment();
                    break;
                case ServiceResult.NotEnoughCurrency:
                    eventsManager.Broacast(EventList.SHOW_POPUP,this,new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString()));
                    // Removing the listener before adding it keeps it registered only once, even
                    // if the player runs short of currency several times in a row.
                    eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);

                    break;
            }
        }

        private void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
        {
            // The listener removes itself first, so it works only once. If the retry is still
            // short of currency, OnPurchaseItem registers it again.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
            OnPurchaseItem(selectedItem);
        }

        private void OnPanelClose()
        {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }

    }
}
