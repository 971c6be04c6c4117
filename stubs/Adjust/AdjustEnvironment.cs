// Stand-in for the Adjust SDK (com.adjust.sdk.AdjustEnvironment).
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Production
	}
}
