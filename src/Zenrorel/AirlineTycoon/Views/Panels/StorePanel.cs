/*
 * Lists the player's generated store items and shows a countdown to the next generation. While the
 * panel is active, OnTick runs every second from the time manager; it updates the refresh label
 * and closes the panel once the remaining time is zero or less. LoadContent clears the old entries
 * and spawns one pooled StoreItem for each generated item. Clicking an item passes it to the
 * PurchaseItem action for an outside listener.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.VO;
using System;
using Zenrorel.AirlineTycoon.Managers;
using Zenject;
using Zenrorel.AirlineTycoon.Manager;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class StorePanel : BasePanel
	{
		public enum StoreCategory { Timer, Boost, Happiness }

		#region Unity properties
		public Text refreshInfoLabel;

		public VerticalLayoutGroup list;

		public Action<StoreItem> PurchaseItem;
		#endregion

		#region Injected properties
		[Inject] private PlayerModel playerModel = null;
		[Inject] private TimeManager timeManager = null;
		[Inject] private ZenJectPoolManager zenJectPoolManager = null;
		#endregion

		#region Private properties
		private List<StoreItem> items;
		#endregion
		
		public override void Activate()
		{
			timeManager.SecondElapsed += OnTick;
			// Runs once right away so the label is correct before the first tick; if the time has
			// already run out, the panel closes at once.
			OnTick ();

            base.Activate();
		}

		public override void Deactivate()
		{
			timeManager.SecondElapsed -= OnTick;

			base.Deactivate ();
		}

		private void OnTick()
		{
			int remainingTime = playerModel.GlobalGenerationRemainingTime;
			refreshInfoLabel.text = string.Format(AirlineTycoonExtensions.ToLocalizedString("ATM_GENERAL_PANEL_174"), remainingTime.ToTimeString(false));

			if (remainingTime <= 0)
				OnCloseButton();
		}

		private void OnPurchaseItem(StoreItem item)
		{
			if (PurchaseItem != null)
				PurchaseItem(item);
		}

		public void LoadContent()
		{
			UnloadContent();

			FillView ();
		}

		private void UnloadContent()
		{
			if (items != null)
			{
				for (int i = 0;i < items.Count;i++)
				{
					// Unhooks every click handler before clearing, so old items can no longer
					// raise purchases.
					items[i].Click -= OnItemSelected;
				}

				items.Clear();
			}

			// Removes every child object under the list from the scene, whether or not it was
			// tracked in items.
			foreach (Transform item in list.transform)
				Destroy(item.gameObject);
		}

		private void FillView()
		{
			// Starts a new list on each fill; the previous one was cleared in UnloadContent.
			items = new List<StoreItem>();
			IList<PlayerItemVO> storeItems = playerModel.GetGeneratedStoreItems();

			for (int i = 0;i < storeItems.Count;i++)
			{
				StoreItem item = zenJectPoolManager.StoreItemPrefabsPool.Spawn();
				item.Init(storeItems[i]);
				item.transform.SetParent(list.transform, false);
				item.Click += OnItemSelected;
				items.Add(item);
			}
		}

		private void OnItemSelected(StoreItem item)
		{
			OnPurchaseItem(item);
		}

		public void OnCloseButton()
		{
			OnBack();
		}
	}
}
