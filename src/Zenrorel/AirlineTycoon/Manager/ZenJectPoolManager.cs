/*
 * Builds a pool of store item views whose objects are created through the injected store item
 * factory. Init must run after injection, because it reads that factory and sizes the pool from
 * the item model's count.
 */
using System;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Views.Components;
using Zendenor.Pooling;
using Zenrorel.AirlineTycoon.Context;
using Zenject;
using Zenrorel.AirlineTycoon.Models;

namespace Zenrorel.AirlineTycoon.Manager
{
    public class ZenJectPoolManager {


        [Inject]
        private StoreItem.Factory storeItemFactory;
        [Inject]
        private ItemModel itemModel;
        [Inject]
        private StaffModel staffModel;

        public PrefabsPool<Views.Components.StoreItem> StoreItemPrefabsPool { get; private set; }

        public void Init()
        {

            this.StoreItemPrefabsPool = new PrefabsPool<Views.Components.StoreItem>(new ZenJectGameObjectInstancier<StoreItem>(this.storeItemFactory), this.itemModel.Count, true);

        }



    }

    

}
