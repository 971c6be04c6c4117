/*
 * Boots the game once Zenject has built it: Initialize starts watching the game server and
 * triggers the game-data load, and when that load calls back, the InitGame coroutine builds the
 * shop, signs the player in socially, attaches every screen, HUD, panel, popup and tutorial layer
 * to the shared screen canvas, registers panels and popups by id, then hides the loading screen,
 * starts the main music and may open the daily reward. The game-server chain (available, then
 * authenticated) and the social login each run on their own callbacks, so either may finish first;
 * UpdateServerUserName is called from both and only acts once both are done. Tick turns the back
 * key into closing what is open or asking to quit, and ScheduleNotifications queues local
 * notifications through whichever INotificationManager is bound.
 */
using System.Collections;
using System.Collections.Generic;
using AirlineTycoon;
using Zendenor.Events;
using Zendenor.Logs;
using Zendenor.Services;
using Zendenor.Tasks;
using Google2u;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Manager;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Panels.Groups;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Screens;
using UnityEngine;
using Zenject;
using EventList = Zenrorel.AirlineTycoon.Configs.EventList;

namespace Zenrorel.AirlineTycoon.Managers {

  /// <summary>
  /// Zenject calls Initialize once after injection and Tick every frame; every injected view must
  /// already exist, because this class only reparents, initialises and registers them and never
  /// creates them.
  /// </summary>
  public class AirlineTycoonManager : IInitializable, ITickable {
    // Injected members
    [Inject] AsyncProcessor _asyncProcessor;
    [Inject] AudioManager audioManager;
    [Inject] IProductShopManager inAppPurchaseManager;
    [Inject] IAdsManager adsManager;
    [Inject] public LogManager log;
    [Inject] public HUDMediator hud;
    [Inject] public SystemMessageMediator systemMessageMediator;
    [Inject] public FTUEMediator ftue;
    [Inject("PopupBoxBackgroundOverlay")] public IBackgroundOverlay PopupBoxBackgroundOverlay;
    [Inject("PanelBoxBackgroundOverlay")] public IBackgroundOverlay PanelBoxBackgroundOverlay;
    [Inject] public PopupBox popupBox;
    [Inject] public PanelBox panelBox;
    [Inject] public AirlineTycoonConfig config;
    [Inject] public AirlineTycoonFrontController frontController;
    [Inject] public EventsManager eventsManager;
    [Inject] public WelcomeScreen welcomeScreen;
    [Inject] public PopupAndPanelsManager popupAndPanelManager;


    // Popups
    [Inject] public PurchaseAirportPopupContent purchaseAirportPopupContent;
    [Inject] public RushPopupContent rushPopupContent;
    [Inject] public ConfirmAdsPopupContent confirmAdsPopupContent;
    [Inject] public AddFriendPopupContent addFriendPopupContent;
    [Inject] public CouponPopupContent couponPopupContent;
    [Inject] public ConversionPopupContent conversionPopupContent;
    [Inject] public ConversionShopPopupContent conversionShopPopupContent;
    [Inject] public QuitGamePopupContent quitGamePopupContent;
    [Inject] public RateUsPopupContent rateUsPopupContent;
    
    // Panels
    [Inject] PlaneConfigurationPanelGroup planeConfigurationContainer;
    [Inject] BoostPlanePanelGroup boostPlaneContainer;
    [Inject] OfficePanelGroup crewPanelsContainer;
    [Inject] HangarPanelGroup hangarPanelsContainer;
    [Inject] MapPanelGroup mapPanelsContainer;
    [Inject] StorePanelGroup storePanelGroup;
    [Inject] ShopPanelGroup shopPanelGroup;
    [Inject] LanguagePanelGroup languagePanelGroup;
    [Inject] FlightResultPanelGroup flightResultPanelGroup;
    [Inject] LevelUpPanelGroup levelUpPanelGroup;
    [Inject] QuestPanelGroup questPanelGroup;
    [Inject] CreditsPanelGroup creditsPanelGroup;
    [Inject] FriendsPanelGroup friendsPanelGroup;
    [Inject] DailyRewardPanelGroup dailyRewardPanelGroup;


    [Inject] ZenJectPoolManager zenJectPoolManager;
    [Inject] FTUEManager FTUEManager;
    [Inject] PlayerModel playerModel;
    [Inject] AnalyticsManager analyticsManager;
    [Inject] GameSparksManager gamesparksManager;
    [Inject] ISocialGameManager socialGameManager;
    [Inject] INotificationManager notificationManager;

    // Public Members
    public static string storeUrlGooglePlay = "market://details?id=" + "com.quatetromedia.airlinetycoon";
    public static string storeUrlAppStore = "https://itunes.apple.com/ca/app/" + "Airline-Tycoon/id1051031174?mt=8";

    #region IInitializable
    public void Initialize() {
      log.Debug(this + " Ready");

      // Subscribed before the load starts so an availability report raised during loading is still
      // caught; the handler unsubscribes itself on its first call.
      gamesparksManager.ServerAvailable += OnServerAvailable;

      // The mapping has to be in place before the broadcast on the next line, which sets the load
      // in motion; start-up continues in OnGameDataLoaded.
      frontController.Map<InitializeGameDataTask>(EventList.GAME_LOADED, OnGameDataLoaded);
      eventsManager.Broacast(EventList.GAME_LOADED, this);

      // LoadingScreen is looked up by type each time rather than injected, so it has to stay in
      // the scene until RemoveLoading hides it.
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();
    }

    void OnGameDataLoaded() {
      _asyncProcessor.StartCoroutine(InitGame());
    }

    /// <summary>
    /// Each WaitForEndOfFrame gives Unity a frame to redraw, so the loading slider visibly advances
    /// between the heavy steps. Order matters: panels and popups are registered before LoadFTUE and
    /// ShowDailyReward, both of which can broadcast SHOW_PANEL for the daily reward.
    /// </summary>
    IEnumerator InitGame() {
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();
      yield return new WaitForEndOfFrame();

      analyticsManager.LogAppStarted();
      yield return new WaitForEndOfFrame();

      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();

      InitShop();
      yield return new WaitForEndOfFrame();

      // Login is not awaited; the coroutine moves on at once and this callback may run during or
      // after the remaining steps. On failure nothing is done and the game carries on without a
      // social user.
      socialGameManager.Login((result) => {
        if (result.Success) {
          analyticsManager.LogUserData(socialGameManager.UserName);
          // Covers the case where the game server authenticated first; if it has not,
          // OnServerAuthenticated makes the same call later.
          UpdateServerUserName();
          socialGameManager.LoadFriends(null); // Load Local friends
          playerModel.SyncAchievements();
        }
      });

      yield return new WaitForEndOfFrame();
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();

      // Canvas children are reparented in this order: welcome screen, panel overlay, HUD, panel
      // box, popup overlay, popup box, system messages, tutorial. SetParent puts each at the end
      // of the sibling list and later siblings draw on top in Unity UI, so reordering these calls
      // changes the layering.
      LoadScreens();
      yield return new WaitForEndOfFrame();

      LoadHUD();
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();
      yield return new WaitForEndOfFrame();

      InitPanels();
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();
      yield return new WaitForEndOfFrame();
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();

      InitPopup();
      yield return new WaitForEndOfFrame();
      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();

      zenJectPoolManager.Init();
      yield return new WaitForEndOfFrame();

      LoadFTUE();
      yield return new WaitForEndOfFrame();

      GameObject.FindObjectOfType<LoadingScreen>().IncrementSlider();

      RemoveLoading();

      audioManager.PlaySong(SoundList.MUS_MAIN);

      // ============== LOCAL NOTIFICATIONS ==================
      notificationManager.CancelAllNotifications();

      // ================== REWARD ==============
      ShowDailyReward();
    }

    /// <summary>
    /// Same check and event that FTUEManager uses when the tutorial finishes, so the calendar can
    /// be offered both at start-up and at the end of the tutorial.
    /// </summary>
    private void ShowDailyReward() {
      if (playerModel.IsCalendarDisplayable) {
        eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.DAILY_REWARD, "ATM_GENERAL_PANEL_167", true));
      }
    }

    /// <summary>
    /// One-shot: the handler removes itself, so a later availability change does not start a second
    /// authentication; when result is false nothing else happens here.
    /// </summary>
    void OnServerAvailable(bool result) {
      gamesparksManager.ServerAvailable -= OnServerAvailable;

      if (result) {
        gamesparksManager.Authenticated += OnServerAuthenticated;
        gamesparksManager.Authenticate();
      }
    }

    /// <summary>
    /// Also one-shot. Stores the server id on the player model, shows it on the loading screen,
    /// then loads friends and tries to send the user info.
    /// </summary>
    void OnServerAuthenticated(Zenrorel.AirlineTycoon.VO.AuthenticaticationResponseVO response) {
      gamesparksManager.Authenticated -= OnServerAuthenticated;

      playerModel.UniqId = response.UniqId;
      GameObject.FindObjectOfType<LoadingScreen>().ShowUniqueID(playerModel.UniqId);

      playerModel.LoadFriends();
      UpdateServerUserName();
    }

    /// <summary>
    /// Needs both the social user name and server authentication; whichever of the two callbacks
    /// finishes last is the one that actually sends the user info.
    /// </summary>
    void UpdateServerUserName() {
      if (!string.IsNullOrEmpty(socialGameManager.UserName) && gamesparksManager.IsAuthenticated) {
        playerModel.SetUserInfos(socialGameManager.UserName, UnityEngine.Application.platform, socialGameManager.UserId);
      }
    }

    void RemoveLoading() {
      GameObject.FindObjectOfType<LoadingScreen>().Hide();
    }

    /// <summary>
    /// Builds one consumable ProductVO per row of the IAPList table, in table order, and hands the
    /// whole list to the shop in a single Load; an empty table gives an empty list. Amount,
    /// currency, cost, store ids, popularity flags and bonus come from the row.
    /// </summary>
    void InitShop() {
      var shopProducts = new List<ProductVO>();

      for (int i = 0, icount = Google2u.IAPList.Instance.Rows.Count; i < icount; i++) {
        IAPListRow data = Google2u.IAPList.Instance.Rows[i];
        ProductVO product = new ProductVO(data._Id,
            string.Empty, // Get from server
            string.Empty, // Get form server
            data._Amount, //UI Reward
            null,
            ProductVO.Type.Consumable,
            data._CurrencyCode,
            data._Cost,
            data._IOSProductId,
            data._GooglePlayProductId,
            data._IsPopular,
            data._IsBestValue,
            data._BonusPercent
        );

        shopProducts.Add(product);
      }

      inAppPurchaseManager.Load(shopProducts);
    }

    /// <summary>
    /// The overlay is parented and initialised before the popup box so the box sits above its
    /// background. The box starts hidden, and each content is registered under its PopupContentList
    /// id so that ids such as QUIT_GAME, used by Tick, resolve to a content.
    /// </summary>
    void InitPopup() {
      GameObject popupBoxBackgroundGO = PopupBoxBackgroundOverlay.gameObject;

      popupBoxBackgroundGO.transform.SetParent(config.screenCanvas, false);
      popupBoxBackgroundGO.transform.localPosition = Vector3.zero;

      PopupBoxBackgroundOverlay.Init();

      popupBox.transform.SetParent(config.screenCanvas, false);
      popupBox.transform.localPosition = Vector3.zero;

      popupBox.Hide();

      popupAndPanelManager.RegisterPopup(PopupContentList.PURCHASE_AIRPORT, purchaseAirportPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.RUSH_PLANE, rushPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.RESOURCES_CONVERSION, conversionPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.RESOURCES_CONVERSION_SHOP, conversionShopPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.CONFIRM_ADS, confirmAdsPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.QUIT_GAME, quitGamePopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.RATE_US, rateUsPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.ADD_FRIEND, addFriendPopupContent);
      popupAndPanelManager.RegisterPopup(PopupContentList.COUPON, couponPopupContent);

      // Parented after the popup box, so system messages draw above popups.
      systemMessageMediator.transform.SetParent(config.screenCanvas, false);
      systemMessageMediator.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// The panel box starts hidden, and panels open only through ids registered here, so
    /// DAILY_REWARD must be registered before ShowDailyReward or the tutorial ask for it.
    /// </summary>
    void InitPanels() {
      panelBox.transform.SetParent(config.screenCanvas, false);
      panelBox.transform.localPosition = Vector3.zero;
      panelBox.Hide();

      popupAndPanelManager.RegisterPanel(PanelContentList.PLANE_CONFIG, planeConfigurationContainer);
      popupAndPanelManager.RegisterPanel(PanelContentList.BOOST_PLANE, boostPlaneContainer);
      popupAndPanelManager.RegisterPanel(PanelContentList.HANGAR, hangarPanelsContainer);
      popupAndPanelManager.RegisterPanel(PanelContentList.MAP, mapPanelsContainer);
      popupAndPanelManager.RegisterPanel(PanelContentList.OFFICE, crewPanelsContainer);
      popupAndPanelManager.RegisterPanel(PanelContentList.STORE, storePanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.SHOP, shopPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.LANGUAGE_SETTINGS, languagePanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.FLIGHT_RESULT, flightResultPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.LEVEL_UP, levelUpPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.QUEST, questPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.CREDITS, creditsPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.FRIENDS, friendsPanelGroup);
      popupAndPanelManager.RegisterPanel(PanelContentList.DAILY_REWARD, dailyRewardPanelGroup);
    }

    /// <summary>
    /// The panel overlay is parented before the HUD, and InitPanels later adds the panel box after
    /// it, so the HUD sits between the panel overlay and the panels.
    /// </summary>
    void LoadHUD() {
      GameObject panelBoxGO = PanelBoxBackgroundOverlay.gameObject;
      panelBoxGO.transform.SetParent(config.screenCanvas, false);
      panelBoxGO.transform.localPosition = Vector3.zero;
      PanelBoxBackgroundOverlay.Init();

      hud.transform.SetParent(config.screenCanvas, false);
      hud.transform.localPosition = Vector3.zero;
      hud.Init();
    }

    /// <summary>
    /// Parented last so the tutorial layer draws over everything else; FTUEManager.Init may show
    /// the first step at once, or do nothing if the tutorial is already switched off.
    /// </summary>
    void LoadFTUE() {
      ftue.transform.SetParent(config.screenCanvas, false);
      ftue.transform.localPosition = Vector3.zero;
      FTUEManager.Init();
    }

    /// <summary>
    /// Init runs before the screen is activated and moved onto the canvas.
    /// </summary>
    void LoadScreens() {
      welcomeScreen.Init();
      welcomeScreen.gameObject.SetActive(true);
      welcomeScreen.transform.SetParent(config.screenCanvas, false);
      welcomeScreen.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Counts local network and mobile data as connected; any other reachability value returns
    /// false.
    /// </summary>
    public bool IsInternetAvailable() {
      switch (Application.internetReachability) {
        case NetworkReachability.ReachableViaLocalAreaNetwork:
          return true;

        case NetworkReachability.ReachableViaCarrierDataNetwork:
          return true;

        case NetworkReachability.NotReachable:
        default:
          return false;
      }
    }

    /// <summary>
    /// Does nothing when the player has turned notifications off. Each delay goes to the
    /// notification manager in seconds; the iOS implementation adds it to the current time.
    /// </summary>
    public void ScheduleNotifications() {
      if (playerModel.ActivateNotification) {
        List<NotificationInfoVO> localNotification = playerModel.GetLocalNotifications();
        for (int i = 0; i < localNotification.Count; i++) {
          NotificationInfoVO localNotificationInfoVO = localNotification[i];
          notificationManager.ScheduleNotification("Airline Tycoon", localNotificationInfoVO.Message, localNotificationInfoVO.Time);
        }

        //Set default notification if want last 3 days
        notificationManager.ScheduleNotification("Airline Tycoon", "ATM_LOCAL_NOTIFICATION_6".ToLocalizedString(), 3 * 24 * 60 * 60);
      }
    }

    #endregion

    /// <summary>
    /// Unity reports the Android back button as KeyCode.Escape, and the key is ignored while the
    /// tutorial is enabled. If a panel and a popup are both open, one press broadcasts both
    /// CLOSE_PANEL and CLOSE_POPUP; with nothing open it asks for the quit popup.
    /// </summary>
    public void Tick() {
      if (Input.GetKeyDown(KeyCode.Escape) && !playerModel.FTUEEnabled) {
        if (popupAndPanelManager.PanelIsDisplayed || popupAndPanelManager.PopupIsDisplayed) {
          if (popupAndPanelManager.PanelIsDisplayed) {
            eventsManager.Broacast(EventList.CLOSE_PANEL, this);
          }
          if (popupAndPanelManager.PopupIsDisplayed) {
            eventsManager.Broacast(EventList.CLOSE_POPUP, this);
          }
        } else {
          eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.QUIT_GAME, "ATM_GENERAL_PANEL_121".ToLocalizedString(), true));
        }
      }
    }
  } // Class
} // Namespace
