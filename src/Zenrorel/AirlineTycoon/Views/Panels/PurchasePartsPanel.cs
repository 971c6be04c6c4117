/*
 * Shows the player's parts and sells random parts at two prices: a single part and a four-part
 * bundle. The first InitPanel builds the item views. After a purchase, later calls ask each
 * existing item how many effects to preload, queue that item once per effect and replay the queue
 * with a 0.3 second pause between refreshes. When currency is short, a conversion popup opens, and
 * a one-shot listener retries the single-part purchase after a successful conversion.
 */
using UnityEngine;
using System.Collections;
using Zenrorel.AirlineTycoon.Views.Components;
using UnityEngine.UI;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Events;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class PurchasePartsPanel : BasePanel
	{
		public Transform content;
		public PriceComponent gachaPrice;
		public PriceComponent premiumPrice;

		[Inject]
		private AirlineTycoonConfig config;
		[Inject]
		private Zenrorel.AirlineTycoon.VO.GameConfigVO gameConfig;
		[Inject]
		private PlayerModel playerModel;
		[Inject]
		private PurchasePartItem.Factory partsFactory;
		[Inject]
		private EventsManager eventsManager;
		/// <summary>
		/// Set once the first InitPanel has built the item views and never reset, so later
		/// InitPanel calls only update the existing items.
		/// </summary>
		private bool isReady;
		private IList<PurchasePartItem> itemList;
		private IList<Zenrorel.AirlineTycoon.VO.PlayerPartVO> list;
		/// <summary>
		/// Recreated on each Show, which drops any effects still queued from an earlier opening.
		/// </summary>
		private Queue<PurchasePartItem> effectQueue;

		public override void Show()
		{
			base.Show();
			effectQueue = new Queue<PurchasePartItem>();
			InitPanel();
		}

		public override void Hide()
		{
			base.Hide();
			// Drops a pending retry listener, so a conversion that finishes after the panel closes
			// does not start a purchase.
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
		}

		public void OnPurchasePartClicked()
		{
			switch (playerModel.AddRandomPart())
			{
				case Configs.ServiceResult.Success:
					{
						analyticsManager.Log_Parts_Purchased();
						audioManager.PlaySound("ATM_SFX_HANGAR_GACHA");
						InitPanel();
						break;
					}
				case Configs.ServiceResult.NotEnoughCurrency:
					{
						eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));

						// Removing before adding keeps at most one subscription, even when the
						// player runs short several times.
						eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
						eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);

						break;
					}
			}
		}

		public void OnPurchasePremiumPartClicked()
		{
			switch (playerModel.AddFourParts())
			{
				case Configs.ServiceResult.Success:
					{
						analyticsManager.Log_Parts_Purchased();
						audioManager.PlaySound("ATM_SFX_HANGAR_GACHA");
						InitPanel();
						break;
					}
				case Configs.ServiceResult.NotEnoughCurrency:
					{
						eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString(), true));

						eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
						eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);

						break;
					}
			}
		}

		void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
		{
			eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
			// The listener unsubscribes itself first, so it fires once per popup. It retries the
			// single-part purchase whichever button opened the popup.
			OnPurchasePartClicked();
		}

		private void InitPanel()
		{
			gachaPrice.SetPrice(gameConfig.GachaSCPrice, config.currencySprites, true);
			premiumPrice.SetPrice(gameConfig.GachaHCPrice, config.currencySprites, true);
			list = playerModel.GetPlayerParts();

			if (!isReady)
			{
				itemList = new List<PurchasePartItem>();

				foreach (var partData in list)
				{
					PurchasePartItem item = partsFactory.Create();
					item.Init(partData);
					item.transform.SetParent(content, false);
					itemList.Add(item);
				}

				isReady = true;
			}
			else
			{
				// Items are matched to parts by id. A PreloadEffect count of 2 puts that item in
				// the queue twice, so it refreshes twice.
				for (int i = 0; i < itemList.Count; i++)
				{
					foreach (var partData in list)
					{
						if (itemList[i].Data.Id == partData.Part.Id)
						{
							int j = itemList[i].PreloadEffect(list[i]);
							while (j > 0)
							{
								j--;
								effectQueue.Enqueue(itemList[i]);
							}
						}
					}
				}

				StartCoroutine(PlayQueue());
			}
		}

		IEnumerator PlayQueue()
		{
			while (effectQueue.Count > 0)
			{
				effectQueue.Dequeue().Refresh();
				yield return new WaitForSeconds(0.3f);
			}
		}
	}
}
