// Stand-in for Stan's Assets' iOS Native plug-in (IOSInAppPurchaseManager): StoreKit; the store opens with no product listed and no purchase is paid.
using System;
using System.Collections.Generic;

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
	public static event Action<ISN_Result> OnStoreKitInitComplete;
	public static event Action<IOSStoreKitResult> OnTransactionComplete;

	public List<IOSProductTemplate> Products { get; private set; }

	public void AddProductId(string productId)
	{
	}

	public void LoadStore()
	{
		Products = new List<IOSProductTemplate>();
		if (OnStoreKitInitComplete != null)
			OnStoreKitInitComplete(new ISN_Result(null));
	}

	public void BuyProduct(string productId)
	{
		if (OnTransactionComplete != null)
			OnTransactionComplete(new IOSStoreKitResult(productId, InAppPurchaseState.Failed, new ISN_Error(0, "The store can't be reached")));
	}
}
