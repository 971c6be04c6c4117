// Stand-in for Stan's Assets' Android Native plug-in (GooglePurchaseTemplate): a paid Google Play purchase.
public class GooglePurchaseTemplate
{
	public string orderId;
	public string SKU;
	public string originalJson;
	public string signature;
}
