/*
 * Bridges the game's catalogue to a StoreKit wrapper and reports purchase results to one stored
 * callback. Load subscribes to the init event, keys each product by its app Id, registers its
 * store id and starts loading the store. A successful init sets isReady, subscribes to transaction
 * events and copies localized prices into the catalogue. Purchase saves the callback and asks the
 * store to buy. Transaction events are sorted by state, and purchased store ids are mapped back to
 * app keys. Load must run before Purchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Zendenor.Services
{
	public class iOSProductShopManager : IProductShopManager {
		
		/// <summary>
		/// Stays false until StoreKit init succeeds, and until then Purchase answers "Shop Not
		/// Ready" at once.
		/// </summary>
		private bool isReady;
		/// <summary>
		/// Only one callback is held, so a later Purchase replaces it and later results go to the
		/// newest caller.
		/// </summary>
		private System.Action<ProductPurchaseResultVO> purchaseCallback;

		/// <summary>
		/// Keyed by app Id, and store ids are mapped back by a linear scan of the values.
		/// </summary>
		public IDictionary<string, ProductVO> ProductList {get; private set;}

		public void Load(IList<ProductVO> list)
		{
			IOSInAppPurchaseManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
			ProductList = new Dictionary<string, ProductVO>();
			foreach(var product in list)
			{
				// Cleared so that a product the store does not return keeps an empty price.
				product.LocalizedCost = string.Empty;
				// Dictionary.Add throws ArgumentException if two products share an Id.
				ProductList.Add(product.Id, product);
				ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(product.IOSInAppPurchaseBundleId);
			}
			ISN_Singleton<IOSInAppPurchaseManager>.Instance.LoadStore();
		}

		void OnStoreKitInitComplete (ISN_Result result) {
			if(result.IsSucceeded) {
				Debug.Log ("OnRetriveProductsFinised Success"); 
				isReady = true;
				// Transaction events are handled only after a successful init.
				IOSInAppPurchaseManager.OnTransactionComplete += OnTransactionComplete;
				if(ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products != null)
				{
					foreach(var product in ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products)
					{
						Debug.Log ("OnRetriveProductsFinised Success: " + product.Id); 
						foreach(var item in ProductList)
						{
							// Every catalogue entry with this store id gets the price, not just
							// the first.
							if(item.Value.IOSInAppPurchaseBundleId == product.Id)
							{
								item.Value.LocalizedCost = product.LocalizedPrice;
							}

						}
					}
				}
				isReady = true;
				
			} else {
				Debug.Log("StoreKit Init Failed.  Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Description); 
			}
		}

		
		void OnTransactionComplete (IOSStoreKitResult responce) {
			Debug.Log ("OnTransactionComplete: " + responce.ProductIdentifier);
			Debug.Log ("OnTransactionComplete: state: " + responce.State);
			// Only Purchased and Failed reach the caller, while Restored and Deferred are just
			// logged.
			switch(responce.State){
				
				
				
			case InAppPurchaseState.Purchased:
				
				OnProductBought(responce);
				break;
				
				
				
			case InAppPurchaseState.Restored:
				
				break;
				
				
			case InAppPurchaseState.Deferred:
				
				break;
				
				
			case InAppPurchaseState.Failed:
				
				Debug.Log ("Transaction failed with error, code: " + responce.Error.Code);
				Debug.Log ("Transaction failed with error, description: " + responce.Error.Description);
				// The failure result carries the error description but no product id.
				purchaseCallback(new ProductPurchaseResultVO(false, "", responce.Error.Description, "","",new decimal(0), "", "", "", "" ));
				
				break;
			}
			
			Debug.Log ("Store Kit Response - product " + responce.ProductIdentifier + " state: " + responce.State.ToString());
		}
		
		void OnProductBought (IOSStoreKitResult responce) {
			
			Debug.Log ("STORE KIT GOT BUY: " + responce.ProductIdentifier);
			Debug.Log ("RECIPT: " + responce.Receipt);
			Debug.Log ("ORIGINAL RECIPT: " + responce.Receipt);
			
			bool found = false;
			foreach(var item in ProductList)
			{
				if(item.Value.IOSInAppPurchaseBundleId == responce.ProductIdentifier)
				{
					found = true;
					// Reports the app key plus the catalogue's own Cost and CurrencyCode, not the
					// store's localized price.
					purchaseCallback(new ProductPurchaseResultVO(true, item.Key, "", responce.TransactionIdentifier,responce.Receipt,(decimal)item.Value.Cost, item.Value.CurrencyCode, null, responce.ProductIdentifier,""));
					break;
				}
			}
			if(!found)
			{
				// An unmatched store id is reported as a failure, with the store id where the app
				// key would go.
				purchaseCallback(new ProductPurchaseResultVO(false, responce.ProductIdentifier, "Unable to find the product", "","",new decimal(0), "", "", "", "" ));
			}
			
		}


		/// <summary>
		/// Not ready or an unknown id fails at once through the given callback, and otherwise the
		/// result comes later through OnTransactionComplete.
		/// </summary>
		public void Purchase (string id, System.Action<ProductPurchaseResultVO> callback)
		{
			Debug.Log ("Purchase " + id);
			if(isReady)
			{
				ProductVO product;
				if(ProductList.TryGetValue(id, out product)){
					// Stored before BuyProduct so the transaction handler can find it.
					purchaseCallback = callback;
					ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct(product.IOSInAppPurchaseBundleId);
					Debug.Log ("Try Purchase " + product.IOSInAppPurchaseBundleId);
				}else{
					callback(new ProductPurchaseResultVO(false, id, "Unable to find the product", "","",new decimal(0), "", "", "", "" ));
				}
			}
			else
			{
				callback(new ProductPurchaseResultVO(false, id, "Shop Not Ready", "","",new decimal(0), "", "", "", "" ));
				Debug.Log ("Purchase Shop Not Ready");
			}
		}
	}
}
