/*
 * Builds the shop grid from the product shop manager's product list, one ShopItem per product, the
 * first time the panel is activated. A click on an item asks the product shop manager to buy that
 * product's id. On success the player model processes the result and the HUD plays a hard-currency
 * particle effect at the grid; on failure a negative system message is broadcast. The
 * isInitialized flag keeps later activations from adding the items again.
 */
using System.Collections.Generic;
using Zendenor.Events;
using Zendenor.Services;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using UnityEngine;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class ShopPanel : BasePanel
    {
        #region Unity properties
        public Transform grid;
        #endregion

        #region Injected properties
        [Inject] private HUDMediator hud = null;
        [Inject] private PlayerModel playerModel = null;
        [Inject] private EventsManager eventsManager = null;
        [Inject] private ShopItem.Factory shopItemFactory = null;
        [Inject] private IProductShopManager productShopManager = null;

        [Inject] private global::AirlineTycoon.AnalyticsManager analyticsManager = null;
        #endregion

        private bool isInitialized = false;

        private IList<ShopItem> itemList = new List<ShopItem>();

        public override void Activate()
        {
            base.Activate();
            
            // Only the first activation fills the grid, so reopening the panel reuses the items
            // already created.
            if (!isInitialized)
                FillContent();
        }

        private void FillContent()
        {
            foreach (KeyValuePair<string, ProductVO> product in productShopManager.ProductList)
            {
                ShopItem shopItem = shopItemFactory.Create();
                // Passing false keeps the item's local layout values under the grid instead of
                // preserving its world position.
                shopItem.transform.SetParent(grid, false);
                shopItem.Click += OnItemClicked;
                shopItem.Init(product.Value);
                itemList.Add(shopItem);
            }

            isInitialized = true;
        }

        private void OnItemClicked(ShopItem obj)
        {
            productShopManager.Purchase(obj.Data.Id, OnPurchaseComplete);
        }

        /// <summary>
        /// Purchase calls this back with the result of the purchase started in OnItemClicked.
        /// </summary>
        private void OnPurchaseComplete(ProductPurchaseResultVO obj)
        {
            if (obj.Success)
            {
                playerModel.ProcessPurchase(obj);
                hud.PlayHardCurrencyParticleEffect(grid.transform.position);
            }
            else
            {
                eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(AirlineTycoonExtensions.ToLocalizedString("ATM_ALERT_NEGATIVE_16"), SystemMessageEventArgs.MessageType.Negative));
            }
        }
    }
}
