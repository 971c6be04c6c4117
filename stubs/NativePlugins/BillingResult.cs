// Stand-in for Stan's Assets' Android Native plug-in (BillingResult): the answer of Google Play billing (response 0 = OK).
public class BillingResult
{
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		Response = response;
		Message = message;
		Purchase = purchase;
	}

	public int Response { get; private set; }
	public string Message { get; private set; }
	// Null unless paid.
	public GooglePurchaseTemplate Purchase { get; private set; }

	public bool IsSuccess
	{
		get { return Response == 0; }
	}
}
