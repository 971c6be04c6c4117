// Stand-in for Stan's Assets' Android Native plug-in (AndroidInAppPurchaseManager): Google Play billing; it connects, and no purchase is paid.
using System;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionProductPurchased;

	// Decides the result of a purchase of the SKU; by default the user cancelled (response 1).
	// Only tests set it, to buy as if paid.
	public static Func<string, BillingResult> PurchaseResult = Unpaid;

	// Products are added before Connect; the store lists none of them.
	public void AddProduct(string sku)
	{
	}

	public void Connect()
	{
		if (ActionBillingSetupFinished != null)
			ActionBillingSetupFinished(new BillingResult(0, "Billing setup finished"));
	}

	public void Purchase(string sku)
	{
		BillingResult result = PurchaseResult(sku);
		if (ActionProductPurchased != null)
			ActionProductPurchased(result);
	}

	public static BillingResult Unpaid(string sku)
	{
		return new BillingResult(1, "User canceled");
	}
}
