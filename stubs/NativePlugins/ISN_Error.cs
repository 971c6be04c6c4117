// Stand-in for Stan's Assets' iOS Native plug-in (ISN_Error): why a store call failed.
public class ISN_Error
{
	public ISN_Error(int code, string description)
	{
		Code = code;
		Description = description;
	}

	public int Code { get; private set; }
	public string Description { get; private set; }
}
