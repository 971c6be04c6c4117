// Stand-in for Stan's Assets' iOS Native plug-in (InAppPurchaseState): the state of a StoreKit transaction.
public enum InAppPurchaseState
{
	Purchased,
	Restored,
	Deferred,
	Failed
}
