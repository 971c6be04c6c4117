/*
 * Turns store menu button presses into callbacks: the timer, boost and happiness buttons pass
 * their StorePanel.StoreCategory to OnShowCategory, the shop button fires OnShopCategory, and
 * close calls the inherited OnBack.
 */
using System;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class StoreCategoryPanel : BasePanel
    {
        public Action<StorePanel.StoreCategory> OnShowCategory;
        public Action OnShopCategory;

        public void OnCloseButton()
        {
            OnBack();
        }

        public void TimerCategoryButton()
        {
            // An unassigned handler is null, so a press does nothing until a listener is set.
            if(OnShowCategory != null)
                OnShowCategory(StorePanel.StoreCategory.Timer);
        }

        public void BoostCategoryButton()
        {
            if(OnShowCategory != null)
                OnShowCategory(StorePanel.StoreCategory.Boost);
        }

        public void HappinessCategoryButton()
        {
            if(OnShowCategory != null)
                OnShowCategory(StorePanel.StoreCategory.Happiness);
        }

        public void ShopCategoryButton()
        {
            if (OnShopCategory != null)
                OnShopCategory();
        }
    }
}
