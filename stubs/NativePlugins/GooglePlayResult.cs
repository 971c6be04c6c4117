// Stand-in for Stan's Assets' Android Native plug-in (GooglePlayResult): the outcome of a Google Play Games call.
public class GooglePlayResult
{
	public bool IsSuccess { get; set; }
}
