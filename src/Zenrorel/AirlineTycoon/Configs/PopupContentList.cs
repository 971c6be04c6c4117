namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// The ids of the popups. They start at 1: PopupEventArgs.PopupToIgnore is 0 when unset.
	/// </summary>
	public static class PopupContentList {
		public const int PURCHASE_AIRPORT = 1;
		public const int RUSH_PLANE = 2;
		public const int RESOURCES_CONVERSION = 3;
		public const int RESOURCES_CONVERSION_SHOP = 4;
		public const int CONFIRM_ADS = 5;
		public const int QUIT_GAME = 6;
		public const int RATE_US = 7;
		public const int ADD_FRIEND = 8;
		public const int COUPON = 9;
	}
}
