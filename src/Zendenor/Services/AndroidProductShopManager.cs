/*
 * Bridges the game's catalogue to Google Play billing through the Android Native plug-in, as
 * iOSProductShopManager does for StoreKit: Load registers each product's Google Play id and
 * connects; a successful setup makes the shop ready and listens to purchases; Purchase saves the
 * one callback and asks the store to buy; a paid SKU is mapped back to its app key.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Zendenor.Services
{
	public class AndroidProductShopManager : IProductShopManager {

		private bool isReady;
		private System.Action<ProductPurchaseResultVO> purchaseCallback;

		public IDictionary<string, ProductVO> ProductList {get; private set;}

		public void Load(IList<ProductVO> list)
		{
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingSetupFinished;
			ProductList = new Dictionary<string, ProductVO>();
			foreach(var product in list)
			{
				product.LocalizedCost = string.Empty;
				ProductList.Add(product.Id, product);
				AndroidInAppPurchaseManager.Instance.AddProduct(product.GooglePlayProductId);
			}
			AndroidInAppPurchaseManager.Instance.Connect();
		}

		void OnBillingSetupFinished (BillingResult result) {
			if(result.IsSuccess) {
				Debug.Log ("OnBillingSetupFinished Success");
				isReady = true;
				AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
			} else {
				Debug.Log ("Billing Setup Failed. Response: " + result.Response + "\n" + "Message: " + result.Message);
			}
		}

		void OnProductPurchased (BillingResult result) {
			Debug.Log ("OnProductPurchased: " + result.Response + " " + result.Message);
			if(result.IsSuccess) {
				OnProductBought(result.Purchase);
			} else {
				purchaseCallback(new ProductPurchaseResultVO(false, "", result.Message, "","",new decimal(0), "", "", "", "" ));
			}
		}

		void OnProductBought (GooglePurchaseTemplate purchase) {
			Debug.Log ("GOOGLE PLAY GOT BUY: " + purchase.SKU);
			foreach(var item in ProductList)
			{
				if(item.Value.GooglePlayProductId == purchase.SKU)
				{
					purchaseCallback(new ProductPurchaseResultVO(true, item.Key, "", purchase.orderId, purchase.originalJson, (decimal)item.Value.Cost, item.Value.CurrencyCode, purchase.signature, purchase.SKU, purchase.originalJson));
					return;
				}
			}
			purchaseCallback(new ProductPurchaseResultVO(false, purchase.SKU, "Unable to find the product", "","",new decimal(0), "", "", "", "" ));
		}

		public void Purchase (string id, System.Action<ProductPurchaseResultVO> callback)
		{
			Debug.Log ("Purchase " + id);
			if(isReady)
			{
				ProductVO product;
				if(ProductList.TryGetValue(id, out product)){
					purchaseCallback = callback;
					AndroidInAppPurchaseManager.Instance.Purchase(product.GooglePlayProductId);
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
