// Stand-in for Stan's Assets' Android Native plug-in (GooglePlayConnectionResult): the outcome of signing in to Google Play Games.
public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; set; }
}
