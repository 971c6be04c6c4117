namespace Zendenor.Services
{
	/// <summary>
	/// The outcome of a sign-in.
	/// </summary>
	public class SocialResult
	{
		public SocialResult(bool success)
		{
			Success = success;
		}

		public bool Success { get; private set; }
	}
}
