/*
 * Holds, in one component, the references that only the scene can supply. Every field is public
 * and serialized by Unity, so its value comes from the scene's inspector, and renaming a field
 * drops the value stored for it. The fields only hold references; nothing here creates, checks or
 * changes them.
 */
using UnityEngine;
using Zenrorel.AirlineTycoon.GameAssets.Airports;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Screens;

namespace Zenrorel.AirlineTycoon.Configs {
	/// <summary>
	/// What the editor wires into the game scene: the app ids of the analytics services, the prefabs
	/// that the installer binds, the art the views show and the transforms they attach to.
	/// </summary>
	public class AirlineTycoonConfig : MonoBehaviour {
		/// <summary>
		/// These initializers apply only when the component is created. A value saved in the scene
		/// takes their place, so the game gets what the scene stores, not what this line says.
		/// </summary>
		public string unityTargetAppId = "YOUR_UNITY_ANALYTICS_APP_ID";
		public string tinyLyticsAppId = "YOUR_TINYLYTICS_APP_ID";
		public string adjustTargetAppIdAndroid = "YOUR_ADJUST_APP_TOKEN";

		/// <summary>
		/// These point at objects already in the scene rather than at prefabs, so the component
		/// must live in that scene to hold them.
		/// </summary>
		public Transform screenCanvas;
		public Transform gameScene;
		public Transform softCurrencyParticlesAnchor;
		public Transform hardCurrencyParticlesAnchor;

		// HUD and screens
		public FTUEMediator FTUEPrefab;
		/// <summary>
		/// A prefab field left empty in the inspector stays null.
		/// </summary>
		public HUDMediator HUDPrefab;
		public SystemMessageMediator SystemMessagePrefab;
		public WelcomeScreen welcomeScreenPrefab;

		// Panels
		public PanelBackgroundOverlay PanelBackgroundOverlay;
		public PanelBox panelBox;
		public ItinaryPanel ItinaryPanel;
		public PlaneBoardingPanel PlaneBoardingPanel;
		public PlaneStaffPanel PlaneStaffPanel;
		public BoostPanel BoostPanel;
		public HangarPanel HangarPanel;
		public MapPanel MapPanel;
		public AirportPanel AirportPanel;
		public StaffPanel StaffPanel;
		public StorePanel StorePanel;
		public ShopPanel ShopPanel;
		public LanguagePanel LanguagePanel;
		public FriendsPanel FriendsPanel;
		public ManageStaffPanel ManageStaffPanel;
		public CraftPanel CraftPanel;
		public PurchasePartsPanel PurchasePartsPanel;
		public DismantlePanel DismantlePanel;
		public FlightResultPanel FlightResultPanel;
		public LevelUpPanel LevelUpPanel;
		public QuestPanel QuestPanel;
		public CreditsPanel CreditsPanel;
		public StaffCategoryPanel StaffCategoryPanel;
		public DailyRewardPanel DailyRewardPanel;

		// Popups
		public PopupBackgroundOverlay PopupBackgroundOverlay;
		public PopupBox PopupBox;
		public PurchaseAirportPopupContent PurchaseAirportPopupContent;
		public RushPopupContent RushPopupContent;
		public ConversionPopupContent ConversionPopupContent;
		public ConversionShopPopupContent ConversionShopPopupContent;
		public ConfirmAdsPopupContent ConfirmAdsPopupContent;
		public QuitGamePopupContent QuitGamePopupContent;
		public RateUsPopupContent RateUsPopupContent;
		public AddFriendPopupContent AddFriendPopupContent;
		public CouponPopupContent CouponPopupContent;

		// List items
		public QuestItem questItemPrefab;
		public AirportTemplate airportTemplatePrefab;
		public BoostListItem boostListItem;
		public ServiceListItem serviceListItem;
		public StoreItem storeItem;
		public MapAirport mapAirport;
		public FlightRoute FlightRoute;
		public CrewListItem CrewListItem;
		public ShopItem ShopItem;
		public AirplaneStoreItem AirplaneStoreItem;
		public CraftPartItem CraftPartItem;
		public PurchasePartItem PurchasePartItem;
		public CurrencyBalloonItem CurrencyBalloonItem;
		public FriendListItem FriendListItem;
		public DailyRewardItem DailyRewardItem;

		// Art
		public AirportTheme[] themes;
		/// <summary>
		/// Each array keeps the order set in the inspector; nothing in this class maps an entry to
		/// an id.
		/// </summary>
		public Sprite[] currencySprites;
		public Sprite[] airplanesFlySprites;
		public Sprite[] airplanesGroundSprites;
		public Sprite[] airplanesMiniSprites;
		public Sprite[] airplaneButtonsSprites;
		public Sprite[] airportSprites;
		public Sprite[] itemsSprites;
		public Sprite[] partsSprites;
		public Sprite[] servicesSprites;
		public Sprite[] staffSprites;
		public Sprite[] flags;
		public Sprite NoPartsIcon;
		/// <summary>
		/// Stored with the scene like the other fields. Until it is assigned, its value is all
		/// zero, which is transparent black.
		/// </summary>
		public Color levelSliderColor;
	}
}
