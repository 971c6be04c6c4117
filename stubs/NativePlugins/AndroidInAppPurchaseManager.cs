// Stand-in for Stan's Assets' Android Native plug-in (AndroidInAppPurchaseManager): Google Play billing; it connects, and no purchase is paid.
using System;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	private static Action<BillingResult> billingSetupFinished;
	private static Action<BillingResult> productPurchased;
	// The plug-in's hidden object; when the engine destroyed it (a fresh game in the same process), the old game's listeners go.
	private static UnityEngine.GameObject session;

	public static event Action<BillingResult> ActionBillingSetupFinished
	{
		add { CheckSession(); billingSetupFinished += value; }
		remove { billingSetupFinished -= value; }
	}

	public static event Action<BillingResult> ActionProductPurchased
	{
		add { CheckSession(); productPurchased += value; }
		remove { productPurchased -= value; }
	}

	private static void CheckSession()
	{
		if (session != null)
			return;
		billingSetupFinished = null;
		productPurchased = null;
		session = new UnityEngine.GameObject("AndroidInAppPurchaseManager");
		UnityEngine.Object.DontDestroyOnLoad(session);
	}

	// Decides the result of a purchase of the SKU; by default the user cancelled (response 1).
	// Only tests set it, to buy as if paid.
	public static Func<string, BillingResult> PurchaseResult = Unpaid;

	// Products are added before Connect; the store lists none of them.
	public void AddProduct(string sku)
	{
	}

	public void Connect()
	{
		if (billingSetupFinished != null)
			billingSetupFinished(new BillingResult(0, "Billing setup finished"));
	}

	public void Purchase(string sku)
	{
		BillingResult result = PurchaseResult(sku);
		if (productPurchased != null)
			productPurchased(result);
	}

	public static BillingResult Unpaid(string sku)
	{
		return new BillingResult(1, "User canceled");
	}
}
