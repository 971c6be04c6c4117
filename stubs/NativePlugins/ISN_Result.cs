// Stand-in for Stan's Assets' iOS Native plug-in (ISN_Result): success, or the error.
public class ISN_Result
{
	public ISN_Result(ISN_Error error)
	{
		Error = error;
	}

	public ISN_Error Error { get; private set; }

	public bool IsSucceeded
	{
		get { return Error == null; }
	}
}
