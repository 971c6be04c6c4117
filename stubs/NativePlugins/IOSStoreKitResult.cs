// Stand-in for Stan's Assets' iOS Native plug-in (IOSStoreKitResult): the outcome of one StoreKit transaction.
public class IOSStoreKitResult : ISN_Result
{
	public IOSStoreKitResult(string productIdentifier, InAppPurchaseState state, ISN_Error error) : base(error)
	{
		ProductIdentifier = productIdentifier;
		State = state;
	}

	public string ProductIdentifier { get; private set; }
	public InAppPurchaseState State { get; private set; }
	public string Receipt { get; private set; }
	public string TransactionIdentifier { get; private set; }
}
