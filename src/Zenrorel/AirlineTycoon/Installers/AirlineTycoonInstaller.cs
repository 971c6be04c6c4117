/*
 * Registers the game's services, models, view prefabs and list-item factories with the Zenject
 * container when Zenject calls InstallBindings, taking app ids and prefab references from the
 * GameConfig assigned to this component. InstallServices covers logging, platform, analytics, ads,
 * managers and models, and InstallGame covers HUD, screens, panel groups, panels, popups,
 * factories and the game manager. Most bindings use ToSingle, so a class bound under several
 * contracts, such as IInitializable plus its own type, is one shared instance that the container
 * also drives through Initialize, Tick or FixedTick. Plain values are scoped with WhenInjectedInto
 * so each analytics target receives only its own settings.
 */
using System.Collections.Generic;
using AirlineTycoon;
using Zendenor.Logs;
using Zendenor.Logs.Impl;
using Zendenor.Resources;
using Zendenor.Events;
using Zendenor.Services;
using Zendenor.Vendors;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.GameAssets.Airports;
using Zenrorel.AirlineTycoon.Manager;
using Zenrorel.AirlineTycoon.Managers;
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

namespace Zenrorel.AirlineTycoon.Installers {
	public class AirlineTycoonInstaller : MonoInstaller {
		/// <summary>
		/// Must be assigned in the inspector: both install methods dereference it and its prefab
		/// fields, so a missing config or prefab reference throws while bindings are built.
		/// </summary>
		public AirlineTycoonConfig GameConfig;

		/// <summary>
		/// Zenject gathers all bindings before resolving any, so the two calls group bindings
		/// rather than fix a creation order.
		/// </summary>
		public override void InstallBindings() {
			InstallServices();
			InstallGame();
		}

		private void InstallServices() {
			// Interface bindings let consumers depend on IZendenorLogger, INotificationManager and
			// IProductShopManager while this installer picks the Unity and Android
			// implementations.
			Container.Bind<IZendenorLogger>().ToSingle<UnityLogger>();
			Container.Bind<LogManager>().ToSingle();
			Container.Bind<INotificationManager>().ToSingle<ZenrorelAndroidNotificationManager>();

			//Shop manager
			Container.Bind<IProductShopManager>().ToSingle<AndroidProductShopManager>();

			//Analytics config
			Container.Bind<string>().ToInstance(this.GameConfig.unityTargetAppId).WhenInjectedInto<UnityAnalyticsTarget>();
			// Both analytics app ids are plain strings, so the WhenInjectedInto conditions keep
			// them apart; without them the container would hold several string bindings and could
			// not choose one for a string parameter.
			Container.Bind<string>().ToInstance(this.GameConfig.tinyLyticsAppId).WhenInjectedInto<TinylyticsTarget>();
			// Maps store product identifiers to token strings for AdjustTarget only; Add throws on
			// a repeated identifier.
			Dictionary<string, string> packageAndTokenDictionary = new Dictionary<string, string>();
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack1", "ezh974");
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack2", "413yfr");
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack3", "b1lyrd");
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack4", "xah7h7");
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack5", "tm6pei");
			packageAndTokenDictionary.Add("com.quatetromobile.airlinetycoon.pack6", "cbhyxn");

			Container.Bind<Dictionary<string, string>>().ToInstance(packageAndTokenDictionary).WhenInjectedInto<AdjustTarget>();
			// The dictionary and this string differ in type, so both conditional bindings reach
			// AdjustTarget without clashing with each other.
			Container.Bind<string>().ToInstance(this.GameConfig.adjustTargetAppIdAndroid).WhenInjectedInto<AdjustTarget>();
            // global:: is required because inside Zenrorel.AirlineTycoon the bare name
            // AirlineTycoon means the enclosing namespace, not the top-level one imported above.
            DeltaDNAAnalyticsTargetConfig deltaDNAAnalyticsTargetConfig = new global::AirlineTycoon.DeltaDNAAnalyticsTargetConfig("YOUR_DELTADNA_ENVIRONMENT_KEY", "http://collect8706rlnty.deltadna.net/collect/api", "http://engage8706rlnty.deltadna.net", VersionNumber.Number);
            Container.Bind<global::AirlineTycoon.DeltaDNAAnalyticsTargetConfig>().ToInstance(deltaDNAAnalyticsTargetConfig).WhenInjectedInto<DeltaDNAAnalyticsTarget>();
			// Each analytics target is bound as IInitializable, so the container calls its
			// Initialize at startup, and as IAnalyticsTarget; ToSingle makes both contracts one
			// instance per class. The four IAnalyticsTarget bindings form a list for code
			// injecting List<IAnalyticsTarget>, while a single IAnalyticsTarget request would be
			// ambiguous.
			Container.Bind<IInitializable>().ToSingle<DeltaDNAAnalyticsTarget>();
			Container.Bind<IInitializable>().ToSingle<UnityAnalyticsTarget>();
			Container.Bind<IInitializable>().ToSingle<AdjustTarget>();
			Container.Bind<IInitializable>().ToSingle<TinylyticsTarget>();
			Container.Bind<IAnalyticsTarget>().ToSingle<DeltaDNAAnalyticsTarget>();
			Container.Bind<IAnalyticsTarget>().ToSingle<UnityAnalyticsTarget>();
			Container.Bind<IAnalyticsTarget>().ToSingle<AdjustTarget>();
			Container.Bind<IAnalyticsTarget>().ToSingle<TinylyticsTarget>();
			Container.Bind<AnalyticsManager>().ToSingle<AnalyticsManager>();

			Container.Bind<IInitializable>().ToSingle<HeyZapAdsManager>();
			Container.Bind<IAdsManager>().ToSingle<HeyZapAdsManager>();
			Container.Bind<IResourcesManager>().ToSingle<UnityResourcesManager>();
			// One shared EventsManager means listeners added through it, such as the front
			// controller's, hear events dispatched through that same instance.
			Container.Bind<EventsManager>().ToSingle();

			Container.Bind<IInitializable>().ToSingle<PopupAndPanelsManager>();
			Container.Bind<PopupAndPanelsManager>().ToSingle();

			// TimeManager is stepped by the container's FixedTick at Unity's fixed timestep; the
			// next binding hands that same instance to classes that inject TimeManager.
			Container.Bind<IFixedTickable>().ToSingle<TimeManager>();
			Container.Bind<TimeManager>().ToSingle();

			Container.Bind<IInitializable>().ToSingle<AudioManager>();
			Container.Bind<AudioManager>().ToSingle();

			// Without the IInitializable binding the container would never call the front
			// controller's Initialize, and its event-to-task mapping would not be registered.
			Container.Bind<IInitializable>().ToSingle<AirlineTycoonFrontController>();
			Container.Bind<AirlineTycoonFrontController>().ToSingle();

			Container.Bind<AirlineTycoonConfig>().ToInstance(this.GameConfig);
			Container.Bind<GameConfigVO>().ToSingle();
			Container.Bind<StaffModel>().ToSingle();
			Container.Bind<CityModel>().ToSingle();
			Container.Bind<ItemModel>().ToSingle();
			Container.Bind<AirplaneModel>().ToSingle();
			// PlayerModel is the only model also bound as IFixedTickable and IInitializable; the
			// three contracts share one instance, so the object others inject is the one getting
			// startup and fixed-step calls.
			Container.Bind<IFixedTickable>().ToSingle<PlayerModel>();
			Container.Bind<IInitializable>().ToSingle<PlayerModel>();
			Container.Bind<PlayerModel>().ToSingle();
			Container.Bind<AirplaneDestinationsModel>().ToSingle();
			Container.Bind<FacilityModel>().ToSingle();
			Container.Bind<ServiceModel>().ToSingle();
			Container.Bind<PartModel>().ToSingle();
			Container.Bind<QuestModel>().ToSingle();
			Container.Bind<AchievementModel>().ToSingle();
			Container.Bind<ReferralModel>().ToSingle();
			Container.Bind<AdRewardModel>().ToSingle();
			Container.Bind<CalendarModel>().ToSingle();
			Container.Bind<EventModel>().ToSingle();
		}

		private void InstallGame() {
			// HUD
			Container.Bind<FTUEMediator>().ToSinglePrefab(this.GameConfig.FTUEPrefab.gameObject);
			Container.Bind<HUDMediator>().ToSinglePrefab(this.GameConfig.HUDPrefab.gameObject);
			Container.Bind<SystemMessageMediator>().ToSinglePrefab(this.GameConfig.SystemMessagePrefab.gameObject);

			// Screens
			Container.Bind<WelcomeScreen>().ToSinglePrefab(this.GameConfig.welcomeScreenPrefab.gameObject);

            // Panel Groups
            Container.Bind<IInitializable>().ToSingle<PlaneConfigurationPanelGroup>();
            // The IInitializable and self bindings of the hangar, office and plane configuration
            // groups are split apart, which is harmless because ToSingle joins a class's bindings
            // by concrete type, not by position.
            Container.Bind<HangarPanelGroup>().ToSingle();
            Container.Bind<OfficePanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<BoostPlanePanelGroup>();
            Container.Bind<BoostPlanePanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<OfficePanelGroup>();
            Container.Bind<IInitializable>().ToSingle<HangarPanelGroup>();
            Container.Bind<PlaneConfigurationPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<MapPanelGroup>();
            Container.Bind<MapPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<StorePanelGroup>();
            Container.Bind<StorePanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<ShopPanelGroup>();
            Container.Bind<ShopPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<LanguagePanelGroup>();
            Container.Bind<LanguagePanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<FlightResultPanelGroup>();
            Container.Bind<FlightResultPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<LevelUpPanelGroup>();
            Container.Bind<LevelUpPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<QuestPanelGroup>();
            Container.Bind<QuestPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<CreditsPanelGroup>();
            Container.Bind<CreditsPanelGroup>().ToSingle();
			Container.Bind<IInitializable>().ToSingle<FriendsPanelGroup>();
			Container.Bind<FriendsPanelGroup>().ToSingle();
            Container.Bind<IInitializable>().ToSingle<DailyRewardPanelGroup>();
            Container.Bind<DailyRewardPanelGroup>().ToSingle();

			// Panels
            Container.Bind<IBackgroundOverlay>("PanelBoxBackgroundOverlay").ToSinglePrefab<PanelBackgroundOverlay>(GameConfig.PanelBackgroundOverlay.gameObject);
			// Both overlays implement IBackgroundOverlay, so the one above and the popup one are
			// registered under separate identifiers and a consumer must inject by identifier to
			// get the right one. ToSinglePrefab instantiates a prefab once and hands out its
			// component, so each panel type resolves to one instance.
			Container.Bind<PanelBox>().ToSinglePrefab(this.GameConfig.panelBox.gameObject);
			Container.Bind<ItinaryPanel>().ToSinglePrefab(this.GameConfig.ItinaryPanel.gameObject);
			Container.Bind<PlaneBoardingPanel>().ToSinglePrefab(this.GameConfig.PlaneBoardingPanel.gameObject);
			Container.Bind<PlaneStaffPanel>().ToSinglePrefab(this.GameConfig.PlaneStaffPanel.gameObject);
			Container.Bind<BoostPanel>().ToSinglePrefab(this.GameConfig.BoostPanel.gameObject);
			Container.Bind<HangarPanel>().ToSinglePrefab(this.GameConfig.HangarPanel.gameObject);
			Container.Bind<MapPanel>().ToSinglePrefab(this.GameConfig.MapPanel.gameObject);
			Container.Bind<AirportPanel>().ToSinglePrefab(this.GameConfig.AirportPanel.gameObject);
			Container.Bind<StaffPanel>().ToSinglePrefab(this.GameConfig.StaffPanel.gameObject);
			Container.Bind<StorePanel>().ToSinglePrefab(this.GameConfig.StorePanel.gameObject);
			Container.Bind<ShopPanel>().ToSinglePrefab(this.GameConfig.ShopPanel.gameObject);
			Container.Bind<LanguagePanel>().ToSinglePrefab(this.GameConfig.LanguagePanel.gameObject);
			Container.Bind<FriendsPanel>().ToSinglePrefab(this.GameConfig.FriendsPanel.gameObject);
			Container.Bind<ManageStaffPanel>().ToSinglePrefab(this.GameConfig.ManageStaffPanel.gameObject);
			Container.Bind<CraftPanel>().ToSinglePrefab(this.GameConfig.CraftPanel.gameObject);
			Container.Bind<PurchasePartsPanel>().ToSinglePrefab(this.GameConfig.PurchasePartsPanel.gameObject);
			Container.Bind<DismantlePanel>().ToSinglePrefab(this.GameConfig.DismantlePanel.gameObject);
			Container.Bind<FlightResultPanel>().ToSinglePrefab(this.GameConfig.FlightResultPanel.gameObject);
			Container.Bind<LevelUpPanel>().ToSinglePrefab(this.GameConfig.LevelUpPanel.gameObject);
			Container.Bind<QuestPanel>().ToSinglePrefab(this.GameConfig.QuestPanel.gameObject);
			Container.Bind<CreditsPanel>().ToSinglePrefab(this.GameConfig.CreditsPanel.gameObject);
			Container.Bind<StaffCategoryPanel>().ToSinglePrefab(this.GameConfig.StaffCategoryPanel.gameObject);
            Container.Bind<DailyRewardPanel>().ToSinglePrefab(this.GameConfig.DailyRewardPanel.gameObject);
            // Popups
            Container.Bind<IBackgroundOverlay>("PopupBoxBackgroundOverlay").ToSinglePrefab<PopupBackgroundOverlay>(GameConfig.PopupBackgroundOverlay.gameObject);
            // The popup box and its content types follow the same single-prefab rule as the
            // panels.
            Container.Bind<PopupBox>().ToSinglePrefab(this.GameConfig.PopupBox.gameObject);
            Container.Bind<PurchaseAirportPopupContent>().ToSinglePrefab(this.GameConfig.PurchaseAirportPopupContent.gameObject);
            Container.Bind<RushPopupContent>().ToSinglePrefab(this.GameConfig.RushPopupContent.gameObject);
            Container.Bind<ConversionPopupContent>().ToSinglePrefab(this.GameConfig.ConversionPopupContent.gameObject);
            Container.Bind<ConversionShopPopupContent>().ToSinglePrefab(this.GameConfig.ConversionShopPopupContent.gameObject);
            Container.Bind<ConfirmAdsPopupContent>().ToSinglePrefab(this.GameConfig.ConfirmAdsPopupContent.gameObject);
            Container.Bind<QuitGamePopupContent>().ToSinglePrefab(this.GameConfig.QuitGamePopupContent.gameObject);
            Container.Bind<RateUsPopupContent>().ToSinglePrefab(this.GameConfig.RateUsPopupContent.gameObject);
            Container.Bind<AddFriendPopupContent>().ToSinglePrefab(this.GameConfig.AddFriendPopupContent.gameObject);
            Container.Bind<CouponPopupContent>().ToSinglePrefab(this.GameConfig.CouponPopupContent.gameObject);

            // A game-object factory instantiates its prefab on each Create call, so list entries
            // such as quest items or airport templates can be made many times, unlike the single
            // bindings above; consumers inject the nested Factory type.
            Container.BindGameObjectFactory<QuestItem.Factory>(this.GameConfig.questItemPrefab.gameObject);
			Container.BindGameObjectFactory<AirportTemplate.Factory>(this.GameConfig.airportTemplatePrefab.gameObject);
			Container.BindGameObjectFactory<BoostListItem.Factory>(this.GameConfig.boostListItem.gameObject);
			Container.BindGameObjectFactory<ServiceListItem.Factory>(this.GameConfig.serviceListItem.gameObject);
			Container.BindGameObjectFactory<StoreItem.Factory>(this.GameConfig.storeItem.gameObject);
			Container.BindGameObjectFactory<MapAirport.Factory>(this.GameConfig.mapAirport.gameObject);
			Container.BindGameObjectFactory<FlightRoute.Factory>(this.GameConfig.FlightRoute.gameObject);
			Container.BindGameObjectFactory<CrewListItem.Factory>(this.GameConfig.CrewListItem.gameObject);
			Container.BindGameObjectFactory<ShopItem.Factory>(this.GameConfig.ShopItem.gameObject);
			Container.BindGameObjectFactory<AirplaneStoreItem.Factory>(this.GameConfig.AirplaneStoreItem.gameObject);
			Container.BindGameObjectFactory<CraftPartItem.Factory>(this.GameConfig.CraftPartItem.gameObject);
			Container.BindGameObjectFactory<PurchasePartItem.Factory>(this.GameConfig.PurchasePartItem.gameObject);
			Container.BindGameObjectFactory<CurrencyBalloonItem.Factory>(this.GameConfig.CurrencyBalloonItem.gameObject);
			Container.BindGameObjectFactory<FriendListItem.Factory>(this.GameConfig.FriendListItem.gameObject);
            Container.BindGameObjectFactory<DailyRewardItem.Factory>(this.GameConfig.DailyRewardItem.gameObject);

            // Game Manager
			Container.Bind<IInitializable>().ToSingle<AirlineTycoonManager>();
			// The game manager gets Initialize once and Tick each frame from the container, as the
			// same instance injected by its own type.
			Container.Bind<ITickable>().ToSingle<AirlineTycoonManager>();
			Container.Bind<AirlineTycoonManager>().ToSingle();

            // ToSingleGameObject creates a new GameObject and adds AsyncProcessor to it, since a
            // MonoBehaviour needs a GameObject to exist.
            Container.Bind<AsyncProcessor>().ToSingleGameObject();
            Container.Bind<ZenJectPoolManager>().ToSingle();

            Container.Bind<FTUEManager>().ToSingle();

			Container.Bind<GameSparksManager>().ToSingle();

			//Social Game Platform
			Container.Bind<ISocialGameManager>().ToSingle<AndroidSocialGameManager>();
		}

	}
}
