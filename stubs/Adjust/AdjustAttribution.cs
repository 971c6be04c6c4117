// Stand-in for the Adjust SDK (com.adjust.sdk.AdjustAttribution): where an install came from (never delivered here).
namespace com.adjust.sdk
{
	public class AdjustAttribution
	{
		public string trackerToken { get; set; }
		public string trackerName { get; set; }
		public string network { get; set; }
		public string campaign { get; set; }
		public string adgroup { get; set; }
		public string creative { get; set; }
	}
}
