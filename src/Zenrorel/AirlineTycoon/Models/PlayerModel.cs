/*
 * Keeps the player's runtime state for the airline game: resources, items, parts, cities,
 * facilities, staff, airplanes and their flights, quests, achievements, the reward calendar and
 * the store selection. Load turns a PlayerSaveGame into these collections by joining it with the
 * catalogs of the injected models, and Save writes them back into that same object before calling
 * its Save. Most mutating methods end with DoSave, which only sets a deadline one second ahead;
 * FixedTick performs the write once that deadline passes and isLoaded is true. Flights, upgrades,
 * city closures and the daily quest and store regeneration run as TimeManager tasks under string
 * keys, and their callbacks update state and broadcast through EventsManager. Friend, promo code,
 * referral and purchase operations go through server requests whose callbacks apply results later,
 * and Load must run before most other members because resources, facilities and the calendar are
 * only filled there.
 */
using UnityEngine;
using Zenject;
using System;
using System.IO;
using Zendenor.Events;
using Zendenor.Services;
using Zendenor.Logs;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Data;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using DateTime = Zendenor.DateTime;
using EventType = Zenrorel.AirlineTycoon.Configs.EventType;
using GameSparksServerRequest = AirlineTycoon.GameSparksServerRequest;
using AnalyticsManager = AirlineTycoon.AnalyticsManager;

namespace Zenrorel.AirlineTycoon.Models
{
	public class PlayerModel:IInitializable, IFixedTickable
	{        
        #region CONSTANTS
        /// <summary>
        /// Public level threshold; the gating inside this class reads NEEDED_PLAYER_LEVEL instead,
        /// which holds the same value.
        /// </summary>
        public const int MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE = 4;
        /// <summary>
        /// Seconds in a day, used as the cooldown of the quest and store regeneration, the cooldown
        /// of the calendar claim and the lifetime of quest events.
        /// </summary>
        private const int TWENTY_FOUR_HOURS = 86400;
        /// <summary>
        /// Level from which quests, store items and the calendar are available: Load only restores
        /// quests and store items at or above it, and reaching exactly this level triggers the
        /// first regeneration.
        /// </summary>
        private const int NEEDED_PLAYER_LEVEL = 4;
        #endregion

        #region MEMBERS
        /// <summary>
        /// Save object passed to Load; Save copies state back into it and calls its own Save, and
        /// it also supplies the server time used by the calendar.
        /// </summary>
        private PlayerSaveGame saveGame;
        /// <summary>
        /// Deadline in UTC seconds for the next automatic save, or -1 when none is pending. DoSave
        /// sets it to now plus one, FixedTick saves once it is reached and Save resets it; a change
        /// at t = 1000 gives 1001, and further changes before then just move the deadline, so
        /// several changes share one write.
        /// </summary>
        private double doSave;
        /// <summary>
        /// Resource amounts by index, null until Load. ClaimNextCalendarDay puts
        /// RewardType.HardCurrency amounts at index 0 and RewardType.SoftCurrency amounts at index
        /// 1, and cost lists throughout the class use the same positions.
        /// </summary>
        private IList<int> resources;
        /// <summary>
        /// Friends from the last successful LoadFriends, each paired with the referral at the same
        /// position; null before that, which GetReferralFriendsList reports by returning null.
        /// </summary>
        private IList<FriendVO> friends;
        /// <summary>
        /// One entry per catalog item after LoadItems, including items the player holds none of,
        /// keyed by item id.
        /// </summary>
        private IDictionary<string, PlayerItemVO> itemsVOs;
        private IDictionary<string, PlayerPartVO> partsVOs;
        private IDictionary<string, CityInfosVO> citiesVOs;
        /// <summary>
        /// Filled by LoadFacilities for every facility type value it loops over;
        /// GetPlayerFacilityInfos indexes it directly.
        /// </summary>
        private IDictionary<FacilityType, PlayerFacilityInfosVO> facilitiesVOs;
        private IDictionary<string, PlayerStaffInfosVO> staffVOs;
        /// <summary>
        /// Every airplane the player owns, including ones still being crafted at level 0, keyed by
        /// the player airplane id.
        /// </summary>
        private IDictionary<string, PlayerAirplaneVO> airplaneVOs;
        /// <summary>
        /// Active quests, restored by LoadQuests and replaced as a whole by GenerateQuests.
        /// </summary>
        private IDictionary<string, PlayerQuestVO> questsVOs;
        private IDictionary<string, PlayerAchievementVO> achievementsVOs;
        /// <summary>
        /// Current store selection keyed by item id; the values are the same PlayerItemVO instances
        /// held in itemsVOs, so quantities stay in step.
        /// </summary>
        private IDictionary<string, PlayerItemVO> storeItemsVOs;
        /// <summary>
        /// Active calendar with its current day and last claim time; null until Load.
        /// </summary>
        private PlayerCalendarVO playerCalendarVO;
        /// <summary>
        /// Number of times each calendar id has been run to its last day, used by ChangeCalendar
        /// and StartCalendar to decide which calendar runs next.
        /// </summary>
        private IDictionary<string, int> calendarOccurences;
        /// <summary>
        /// Ordered ids of the airplanes shown to the player, which leaves out airplanes still being
        /// crafted or upgraded at load; CurrentPlayerAirplanesIndex points into it and
        /// GetPlayerAirplaneNumber reports positions from it.
        /// </summary>
        private IList<string> playerAirplanesIds;
        /// <summary>
        /// UTC seconds of the last quest and store regeneration; GlobalGenerationRemainingTime
        /// counts 24 hours from it.
        /// </summary>
        private int lastGlobalGenerationTime;
        /// <summary>
        /// Set at the end of Load so FixedTick never saves a half-built state.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Accumulated value compared against gameConfig.RevenueLVL to derive Level; written
        /// directly by Load so the setter's side effects do not run while loading.
        /// </summary>
        private int rewardLeaderboard;
        private string locale;
        private bool gameIsRated;
        private int lastRateUsPopupTime;
        private int lastWelcomeScreenAdTime;

        [Inject]
        private IZendenorLogger logger;
        [Inject]
        private GameConfigVO gameConfig;
        [Inject]
        private AirplaneModel airplaneModel;
        [Inject]
        private CityModel cityModel;
        [Inject]
        private StaffModel staffModel;
        [Inject]
        private ItemModel itemModel;
        [Inject]
        private FacilityModel facilityModel;
        [Inject]
        private ServiceModel serviceModel;
        [Inject]
        private QuestModel questModel;
        [Inject]
        private AchievementModel achievementModel;
        [Inject]
        private ReferralModel referralModel;
        [Inject]
        private AdRewardModel adRewardModel;
        [Inject]
        private CalendarModel calendarModel;
        [Inject]
        private EventModel eventModel;
        [Inject]
        private TimeManager timeManager;
        [Inject]
        private EventsManager eventsManager;
        [Inject]
        private ISocialGameManager socialGameManager;
        [Inject]
        private PartModel partModel;
        [Inject]
        private AirplaneDestinationsModel airplaneDestinationsModel;

        /// <summary>
        /// UTC seconds of the last quest discard, read from the save and compared in
        /// CanDiscardQuest.
        /// </summary>
        private double lastQuestDiscardTime;
        /// <summary>
        /// Reward rolled by GenerateVideoReward and granted by ClaimVideoReward.
        /// </summary>
        private IList<int> videoReward;
        /// <summary>
        /// Part rolled by GenerateWelcomeScreenAdReward and granted by ClaimWelcomeScreenAdReward.
        /// </summary>
        private PartVO welcomeScreenPart;

        [Inject]
        private AnalyticsManager analyticsManager;
        [Inject]
        private IProductShopManager productShopManager;

        /// <summary>
        /// Staff id chosen through SelectStaff; read by SelectedStaff and ApplyItemToStaff.
        /// </summary>
        private string selectedStaffId;

  		/// <summary>
  		/// Creates the empty collections so later lookups work, but resources, friends, saveGame
  		/// and playerCalendarVO stay null and facilitiesVOs stays empty until Load or LoadFriends
  		/// fill them; the -1 deadline means no save is pending.
  		/// </summary>
  		public PlayerModel()
		{
            doSave = -1;
            playerAirplanesIds = new List<string>();
            CurrentPlayerAirplanesIndex = 0;
            isLoaded = false;
            LastMissingResources = new List<int>();
            lastQuestDiscardTime = 0;
            lastGlobalGenerationTime = 0;
            itemsVOs = new Dictionary<string, PlayerItemVO>();
            partsVOs = new Dictionary<string, PlayerPartVO>();
            citiesVOs = new Dictionary<string, CityInfosVO>();
            facilitiesVOs = new Dictionary<FacilityType, PlayerFacilityInfosVO>();
            staffVOs = new Dictionary<string, PlayerStaffInfosVO>();
            airplaneVOs = new Dictionary<string, PlayerAirplaneVO>();
            questsVOs = new Dictionary<string, PlayerQuestVO>();
            achievementsVOs = new Dictionary<string, PlayerAchievementVO>();
            calendarOccurences = new Dictionary<string, int>();
            storeItemsVOs = new Dictionary<string, PlayerItemVO>();
        }
        #endregion

        #region ATTRIBUTES
        public string UniqId
        {
            get;
            set;
        }

        /// <summary>
        /// While true, Save without a forced flag skips writing, RushChanceOfSuccess is 100,
        /// landings loot gameConfig.FTUEPartId, airplane "2" is crafted for free and new flights
        /// carry gameConfig.FTUEMinRemainingTime.
        /// </summary>
        public bool FTUEEnabled
        {
            get;
            private set;
        }

        public string Locale
        {
            get
            {
                return locale;
            }

            // Setting the locale, like the other persisted properties below, schedules a save;
            // because Load assigns through these setters, a save is already pending once loading
            // finishes.
            set
            {
                locale = value;
                DoSave();
            }
        }

        /// <summary>
        /// City where crafted and granted airplanes start and where finished airplanes are parked;
        /// resolved from the save by Load.
        /// </summary>
        public CityVO DefaultCity { get; private set; }

        public bool GameIsRated 
        { 
            get
            {
                return gameIsRated;
            }

            set
            {
                gameIsRated = value;
                DoSave();
            }
        }

        public int LastRateUsPopupTime 
        { 
            get
            {
                return lastRateUsPopupTime;
            }

            set
            {
                lastRateUsPopupTime = value;
                DoSave();
            }
        }

        public int LastWelcomeScreenAdTime 
        { 
            get
            {
                return lastWelcomeScreenAdTime;
            }

            set
            {
                lastWelcomeScreenAdTime = value;
                DoSave();
            }
        }

        /// <summary>
        /// Seconds until the welcome screen ad cooldown ends, never below zero. With a timer of
        /// 3600, the last ad at 1000 and now at 2000, it returns 3600 - 1000 = 2600.
        /// </summary>
        public int WelcomeScreenAdRemainingTime 
        { 
            get
            {
                int now = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
                return Mathf.Max(0,  gameConfig.WelcomeScreenAdTimer - (now - lastWelcomeScreenAdTime));
            }
        }

        /// <summary>
        /// Rolled again on every change of RewardLeaderboard, not only when the level changes, and
        /// granted then zeroed by AddLevelUpReward.
        /// </summary>
        public int LevelUpReward 
        { 
            get;
            private set;
        }

        public int RewardLeaderboard 
        { 
            get
            {
                return rewardLeaderboard;
            }

            // A new leaderboard value can change Level, so the level is read before and after. The
            // new level is reported to achievements 1 to 3, the next level-up reward is rolled in
            // [LevelUpReward[0], LevelUpReward[1]) because integer Random.Range excludes the
            // maximum, and PLAYER_LEVEL_PROGRESS carries the level difference, 0 when no threshold
            // was crossed.
            private set
            {
                int lastLevel = Level;
                rewardLeaderboard = value;
                int level = Level;
                UpdateAchievement("1", level);
                UpdateAchievement("2", level);
                UpdateAchievement("3", level);
                LevelUpReward = UnityEngine.Random.Range(gameConfig.LevelUpReward[0], gameConfig.LevelUpReward[1]);
                eventsManager.Broacast(EventList.PLAYER_LEVEL_PROGRESS, this, new PlayerLevelProgressEventArgs(level - lastLevel));

                // Quests and the store open at NEEDED_PLAYER_LEVEL, so the first regeneration runs
                // when that exact level is reached from below.
                if(level > lastLevel && level == NEEDED_PLAYER_LEVEL)
                {
                    RegenerateGlobalElements(null);
                }
            }
        }

        /// <summary>
        /// Maps RewardLeaderboard onto the ascending thresholds in gameConfig.RevenueLVL. With
        /// thresholds [0, 100, 300, 600], a value of 150 falls between 100 and 300 and gives level
        /// 2, while 700 reaches the last threshold and gives the maximum level 4.
        /// </summary>
        public int Level 
        { 
            get
            {
                int maxLevel = gameConfig.RevenueLVL.Count;

                // At or above the last threshold the loop below finds no upper bound, so the
                // maximum level is returned here.
                if(RewardLeaderboard >= gameConfig.RevenueLVL[(maxLevel - 1)])
                {
                    return maxLevel;
                }

                for(int i = 1; i < maxLevel; i++)
                {
                    if(RewardLeaderboard >= gameConfig.RevenueLVL[(i - 1)] &&
                       RewardLeaderboard < gameConfig.RevenueLVL[i])
                    {
                        return i;
                    }
                }

                // Only reached when the value is below RevenueLVL[0].
                return -1;
            }
        }

        /// <summary>
        /// Fraction of the way from the current level's threshold to the next. With thresholds [0,
        /// 100, 300, 600] and a value of 150 at level 2, it is (150 - 100) / (300 - 100) = 0.25; at
        /// the maximum level it is fixed at 1 because no next threshold exists.
        /// </summary>
        public float LevelPercent 
        { 
            get
            {
                int level = Level;
                int maxLevel = gameConfig.RevenueLVL.Count;

                if(level == maxLevel)
                {
                    return 1;
                }

                return (RewardLeaderboard - gameConfig.RevenueLVL[(level - 1)]) / (float)(gameConfig.RevenueLVL[level] - gameConfig.RevenueLVL[(level - 1)]);
            }
        }

        public int CurrentPlayerAirplanesIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Seconds until the next quest and store regeneration, clamped at zero. Right after
        /// RegenerateGlobalElements it is 86400; an overdue regeneration gives 0, which Load passes
        /// as the delay.
        /// </summary>
        public int GlobalGenerationRemainingTime
        {
            get
            {
                int t = (int)DateTime.GetUTCTimeInSeconds();
                return Mathf.Max(0, lastGlobalGenerationTime + TWENTY_FOUR_HOURS - t);
            }
        }

        /// <summary>
        /// Plain flag persisted by Save; setting it does not schedule a save by itself.
        /// </summary>
        public bool ActivateNotification
        {
            get;
            set;
        }
        #endregion

        #region INITIALIZATION
        /// <summary>
        /// Called by Zenject after injection; the SHOW_AIRPLANE listener keeps the selected
        /// airplane in step with airplanes shown elsewhere, including the one ClaimNextCalendarDay
        /// grants.
        /// </summary>
        public void Initialize ()
		{
            eventsManager.AddListener(EventList.SHOW_AIRPLANE, OnShowAirplane);

      	}

        /// <summary>
        /// Builds the reminders to schedule as local notifications, each with a delay in seconds
        /// from now; anything due within 15 seconds gets no notification. Needs Load to have run,
        /// because the facility lookups index facilitiesVOs directly.
        /// </summary>
        public List<NotificationInfoVO> GetLocalNotifications()
        {
            List<NotificationInfoVO> notifications = new List<NotificationInfoVO>();

            // AIRPLANES
            int airplanes = VisiblePlayerAirplanesCount;
            // Only the latest landing among visible airplanes is announced: flights with 100 and
            // 400 seconds left give one notification at 400.
            int remaingTime = 0;

            for(int i = 0; i < airplanes; i++)
            {
                PlayerAirplaneVO airplane = GetPlayerAirplane(playerAirplanesIds[i]);
                if(airplane.InFlight && airplane.Flight.RemainingTime > 15)
                {
                    if(airplane.Flight.RemainingTime > remaingTime)
                    {
                        remaingTime = airplane.Flight.RemainingTime;
                    }
                }
            }

            if(remaingTime > 0)
            {
                NotificationInfoVO n1 = new NotificationInfoVO();
                n1.Time = remaingTime;
                n1.Message = "ATM_LOCAL_NOTIFICATION_9".ToLocalizedString();
                notifications.Add(n1);
            }

            // OFFICE
            PlayerFacilityInfosVO office = GetPlayerFacilityInfos(FacilityType.Office);
            // Office, map and hangar each get their own reminder while an upgrade has more than 15
            // seconds left; the facility name is a localized argument of a shared message.
            if(office.UpgradeRemainingTime > 15)
            {
                NotificationInfoVO n2 = new NotificationInfoVO();
                n2.Time = office.UpgradeRemainingTime;                
                n2.Message = string.Format(Language.Get("ATM_LOCAL_NOTIFICATION_2"), "ATM_GENERAL_UI_3".ToLocalizedString());
                notifications.Add(n2);
            }

            // MAP
            PlayerFacilityInfosVO map = GetPlayerFacilityInfos(FacilityType.Map);
            if(map.UpgradeRemainingTime > 15)
            {
                NotificationInfoVO n = new NotificationInfoVO();
                n.Time = map.UpgradeRemainingTime;                
                n.Message = string.Format(Language.Get("ATM_LOCAL_NOTIFICATION_2"), "ATM_GENERAL_UI_4".ToLocalizedString());
                notifications.Add(n);
            }

            // HANGAR
            PlayerFacilityInfosVO hangar = GetPlayerFacilityInfos(FacilityType.Hangar);
            if(hangar.UpgradeRemainingTime > 15)
            {
                NotificationInfoVO n = new NotificationInfoVO();
                n.Time = hangar.UpgradeRemainingTime;                
                n.Message = string.Format(Language.Get("ATM_LOCAL_NOTIFICATION_2"), "ATM_GENERAL_UI_5".ToLocalizedString());
                notifications.Add(n);
            }

           
            // GIFT
            if(NextRewardRemaingTime > 15)
            {
                // The calendar reminder uses the server-based NextRewardRemaingTime rather than
                // the local clock.
                NotificationInfoVO n = new NotificationInfoVO();
                n.Time = NextRewardRemaingTime;
                n.Message = "ATM_LOCAL_NOTIFICATION_7".ToLocalizedString();
                notifications.Add(n);
            }

            // WELCOMESCREENAD
            if(WelcomeScreenAdRemainingTime > 15)
            {
                NotificationInfoVO n = new NotificationInfoVO();
                n.Time = WelcomeScreenAdRemainingTime;
                n.Message = "ATM_LOCAL_NOTIFICATION_8".ToLocalizedString();
                notifications.Add(n);
            }
            return notifications;
        }
        #endregion
        #region PLAYER
        /// <summary>
        /// Sends the user name, the platform as its integer enum value and the social id; a failure
        /// is only logged and nothing is retried or shown to the player.
        /// </summary>
        public void SetUserInfos(string userName, RuntimePlatform OS, string socialId)
        {
            var request = new GameSparksServerRequest("SetUserInfos");
            request.Data
                .AddString("UserName", userName)
                .AddInt("OS", (int)OS)
                .AddString("SocialId", socialId);
            request.Send((response) =>
            {
                if(!response.Success)
                {
                    Debug.LogError("Unable to set the infos");
                }
            });
        }

        /// <summary>
        /// Replaces friends with the server's list, then attaches to each friend the referral at
        /// the same position in referralModel's list, so that list needs at least as many entries
        /// as there are friends. The broadcast passes null instead of a single friend.
        /// </summary>
        public void LoadFriends()
        {
            var request = new GameSparksServerRequest("LoadFriends");
            request.Send((response) => 
            {
                if(response.Success)
                {
                    LoadFriendsResponseVOSerializer s = new LoadFriendsResponseVOSerializer();
                    LoadFriendsResponseVO vo = s.Serialize(response.Data);
                    friends= vo.Friends;
                    int nbFriends = friends.Count;
                    IList<ReferralVO> referrals = referralModel.Get();
                    for(int i = 0; i < nbFriends; ++i)
                    {
                        friends[i].Referral = referrals[i];
                    }

                    eventsManager.Broacast(EventList.REFERRAL_FRIEND_CHANGED, this, new ReferralFriendEventsManagerArgs(null));
                }
                else
                {
                    Debug.LogError("Unable to load the friends");
                }
            });
        }

        /// <summary>
        /// On success the promo code's resources are added with origin PROMO_CODE and a positive
        /// message is shown; on failure the server's message text is used as a localization key for
        /// the negative message.
        /// </summary>
        public void ClaimCode(string code)
        {
            var request = new GameSparksServerRequest("ClaimPromoCode");
            request.Data.AddString("PromoCode", code);
            request.Send((response) => 
            {
                if(response.Success)
                {
                    ClaimPromoCodeResponseVOSerializer s = new ClaimPromoCodeResponseVOSerializer();
                    ClaimPromoCodeResponseVO vo = s.Serialize(response.Data);
                    AddResources(vo.PromoCode.Resources, "PROMO_CODE");
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_POSITIVE_11".ToLocalizedString(),
                                                                                                              SystemMessageEventArgs.MessageType.Positive));
                }
                else
                {
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(response.Message.ToLocalizedString(),
                                                                                                              SystemMessageEventArgs.MessageType.Negative));
                }
            });
        }

        /// <summary>
        /// Only reports the outcome; friends is not refreshed here, so the new friend appears after
        /// the next LoadFriends.
        /// </summary>
        public void AddFriend(string userId)
        {
            var request = new GameSparksServerRequest("AddFriend");
            request.Data.AddString("UserId", userId);
            request.Send((response) =>
            {
                if(response.Success)
                {
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_POSITIVE_2".ToLocalizedString(),
                                                                                                              SystemMessageEventArgs.MessageType.Positive));
                }
                else
                {
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(response.Message.ToLocalizedString(),
                                                                                                              SystemMessageEventArgs.MessageType.Negative));
                }
            });
        }

        /// <summary>
        /// Returns a copy of friends padded with one placeholder per remaining referral slot; the
        /// first slot after the real friends is Recruiting and later ones NotClaimable. With 2
        /// friends and 5 referrals, entries 2, 3 and 4 are added as Recruiting, NotClaimable,
        /// NotClaimable.
        /// </summary>
        public IList<FriendVO> GetReferralFriendsList()
        {
            if(friends == null)
            {
                return null;
            }

            IList<FriendVO> vos = new List<FriendVO>(friends);
            int nbFriends = vos.Count;
            IList<ReferralVO> referrals = referralModel.Get();
            int nbReferrals = referrals.Count;
            for(int i = nbFriends; i < nbReferrals; ++i)
            {
                FriendStatus status = i == nbFriends ? FriendStatus.Recruiting : FriendStatus.NotClaimable;
                vos.Add(new FriendVO
                {
                    Id = null,
                    Name = null,
                    SocialId = null,
                    Status = status,
                    LastConnectionTime = 0,
                    Referral = referrals[i]
                });
            }

            return vos;
        }

        /// <summary>
        /// After the server accepts the claim, the friend with that id receives their referral's
        /// CurrencyReward, is marked Claimed and is broadcast on its own; an id not in friends
        /// changes nothing. Failures show a fixed negative message rather than the server's text.
        /// </summary>
        public void ClaimReferral(string friendId)
        {
            var request = new GameSparksServerRequest("ClaimReferral");
            request.Data.AddString("UserId", friendId);
            request.Send((response) => 
            {
                if(response.Success)
                {
                    int nbFriends = friends.Count;
                    for(int i = 0; i < nbFriends; ++i)
                    {
                        if(friends[i].Id == friendId)
                        {
                            AddResources(friends[i].Referral.CurrencyReward, "FRIEND_REFERRAL");
                            friends[i].Status = FriendStatus.Claimed;
                            eventsManager.Broacast(EventList.REFERRAL_FRIEND_CHANGED, this, new ReferralFriendEventsManagerArgs(friends[i]));
                            break;
                        }
                    }
                    
                }
                else
                {
                    eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_23".ToLocalizedString(),
                                                                                                              SystemMessageEventArgs.MessageType.Negative));
                }
            });
        }
        #endregion

		#region LOCAL_DATAS
        /// <summary>
        /// Builds all runtime state from the save. The order matters: the leaderboard is restored
        /// first so Level works for the quest and store gating, items precede store items because
        /// those reuse item entries, and cities and staff precede airplanes because airplanes look
        /// up their cities, pilot and crew. The regeneration timer is only armed at
        /// NEEDED_PLAYER_LEVEL or above; below that, reaching the level through RewardLeaderboard
        /// starts it.
        /// </summary>
        public void Load(PlayerSaveGame playerSaveGame)
        {
            saveGame = playerSaveGame;
            rewardLeaderboard = playerSaveGame.RewardLeaderboard;
            FTUEEnabled = playerSaveGame.TutoEnabled;
            // These assignments go through the property setters, each of which schedules a save.
            Locale = playerSaveGame.Locale;
            GameIsRated = playerSaveGame.GameIsRated;
            LastRateUsPopupTime = playerSaveGame.LastRateUsPopupTime;
            LastWelcomeScreenAdTime = playerSaveGame.LasWelcomeScreenAdTime;
            ActivateNotification = playerSaveGame.ActivateNotification;
            lastGlobalGenerationTime = playerSaveGame.LastGlobalGenerationTime;
            // Copied into a new list, so spending does not touch the save's list until Save writes
            // resources back.
            resources = new List<int>(playerSaveGame.Resources.Resources);
            DefaultCity = cityModel.Get(playerSaveGame.PlayerCity.CityId);
            LoadItems(playerSaveGame);
            LoadParts(playerSaveGame);
            LoadCities(playerSaveGame);
            LoadFacilities(playerSaveGame);
            LoadStaff(playerSaveGame);
            LoadAirplanes(playerSaveGame);
            LoadQuests(playerSaveGame);
            LoadAchievements(playerSaveGame);
            LoadCalendar(playerSaveGame);
            LoadStoreItems(playerSaveGame);

            if(Level >= NEEDED_PLAYER_LEVEL)
            {
                timeManager.ScheduleTask("RegenerateGlobalElements", GlobalGenerationRemainingTime, null, RegenerateGlobalElements);
            }
            // Set last so FixedTick cannot save before every collection is built.
            isLoaded = true;
        }

        /// <summary>
        /// Creates one entry per catalog item, taking the saved quantity or 0 when the item was
        /// never saved; saved items absent from the catalog get no entry. The saved list is scanned
        /// linearly for each catalog item.
        /// </summary>
        private void LoadItems(PlayerSaveGame playerSaveGame)
        {
            IList<ItemVO> items = itemModel.Get();
            int nbAllItems = items.Count;
            for(int i = 0; i < nbAllItems; i++)
            {
                int itemQuantity = 0;
                int nbPlayerItems = playerSaveGame.Items.Count;
                for(int j = 0; j < nbPlayerItems; j++)
                {
                    if(playerSaveGame.Items[j].ItemId == items[i].Id)
                    {
                        itemQuantity = playerSaveGame.Items[j].Quantity;
                        break;
                    }
                }

                itemsVOs.Add(items[i].Id, 
                             new PlayerItemVO(items[i],
                                              itemQuantity));
            }
        }

        /// <summary>
        /// Same as LoadItems for parts: every catalog part gets an entry, with 0 when the save has
        /// none.
        /// </summary>
        private void LoadParts(PlayerSaveGame playerSaveGame)
        {
            IList<PartVO> parts = partModel.Get();
            int nbAllParts = parts.Count;
            for(int i = 0; i < nbAllParts; i++)
            {
                int partQuantity = 0;
                int nbPlayerParts = playerSaveGame.Parts.Count;
                for(int j = 0; j < nbPlayerParts; j++)
                {
                    if(playerSaveGame.Parts[j].PartId == parts[i].Id)
                    {
                        partQuantity = playerSaveGame.Parts[j].Quantity;
                        break;
                    }
                }

                partsVOs.Add(parts[i].Id, 
                             new PlayerPartVO(parts[i],
                                              partQuantity));
            }
        }

        /// <summary>
        /// Restores only the cities present in the save, rearms their closure and upgrade timers,
        /// then starts the loop that periodically closes random cities.
        /// </summary>
        private void LoadCities(PlayerSaveGame playerSaveGame)
        {
            int nbSavedCity = playerSaveGame.CitiesInfos.Count;
            for(int i = 0; i < nbSavedCity; i++)
            {
                CityVO city = cityModel.Get(playerSaveGame.CitiesInfos[i].CityId);
                EventVO cityEvent = null;
                // A saved event id that is empty or no longer in eventModel leaves the city
                // without an event.
                if(!string.IsNullOrEmpty(playerSaveGame.CitiesInfos[i].EventId) && eventModel.Exists(playerSaveGame.CitiesInfos[i].EventId))
                {
                    cityEvent = eventModel.Get(playerSaveGame.CitiesInfos[i].EventId);
                }

                CityStatus status = (CityStatus)playerSaveGame.CitiesInfos[i].Status;
                // A NotUseable city starts from the POPlvl entry for its level instead of its
                // saved passengers, so a level 2 city gets POPlvl[1]. Its airplane list starts
                // empty and LoadAirplanes fills it.
                CityInfosVO cityInfos = new CityInfosVO(city,
                                 playerSaveGame.CitiesInfos[i].Level,
                                 status != CityStatus.NotUseable ? playerSaveGame.CitiesInfos[i].LastPassengers : city.POPlvl[(playerSaveGame.CitiesInfos[i].Level - 1)],
                                 playerSaveGame.CitiesInfos[i].LastPassengersUpdateTime,
                                 gameConfig.PopReturnPoints,
                                 gameConfig.PopReturnRate,
                                 playerSaveGame.CitiesInfos[i].UpgradeStartTime,
                                 playerSaveGame.CitiesInfos[i].UpgradeEndTime,
                                 playerSaveGame.CitiesInfos[i].UpgradeBonusTime,
                                 status,
                                 playerSaveGame.CitiesInfos[i].EventStartTime,
                                 playerSaveGame.CitiesInfos[i].EventEndTime,
                                 new List<PlayerAirplaneVO>(),
                                 cityEvent);

                citiesVOs.Add(playerSaveGame.CitiesInfos[i].CityId, cityInfos);
                // A closure with valid times schedules its end under CityClosure_ plus the city
                // id, using the time left on the event.
                if(status == CityStatus.NotUseable && cityInfos.EventStartTime > 0 && cityInfos.EventEndTime > 0)
                {
                    timeManager.ScheduleTask("CityClosure_" + cityInfos.Id, cityInfos.EventRemainingTime, cityInfos.Id, OnCityClosureEnded);
                }

                // An upgrade in progress is rescheduled under City_ plus the city id, the key
                // OnCityUpgraded and ApplyItemToCity use to reach it again.
                if(cityInfos.UpgradeStartTime > 0 && cityInfos.UpgradeEndTime > 0)
                {
                    timeManager.ScheduleTask("City_" + cityInfos.Id, cityInfos.UpgradeRemainingTime, cityInfos.Id, OnCityUpgraded);
                }
                
			}

            // Integer Random.Range excludes the maximum, so the first closure check comes after
            // CityClosureTimeMin to CityClosureTimeMax - 1 seconds.
            int delay = UnityEngine.Random.Range(gameConfig.CityClosureTimeMin, gameConfig.CityClosureTimeMax);
            timeManager.ScheduleTask("ComputeCityClosure", delay, null, OnGenerateNewClosure);
        }

        /// <summary>
        /// Builds the facility entries by casting 0 to 3 to FacilityType. Level and upgrade times
        /// come from the save, while occupation is recounted from saved data: Office counts staff
        /// not Fired, Map counts cities not Locked and Hangar counts every saved airplane,
        /// including ones still being crafted. A type value with no switch case keeps level 1, no
        /// occupation and no upgrade.
        /// </summary>
        private void LoadFacilities(PlayerSaveGame playerSaveGame)
        {
            for(int i = 0; i < 4; i++)
            {
                FacilityType type = (FacilityType)i;
                int level = 1;
                int occupation = 0;
                IDictionary<int, PlayerFacilityLevelVO> levels = new Dictionary<int, PlayerFacilityLevelVO>();

                int upgradeStartTime = 0;
                int upgradeEndTime = 0;
                int upgradeBonusTime = 0;
                int maxLevel = facilityModel.GetMaxLevel(type);
                switch(type)
                {
                    case FacilityType.Office:
                        level = playerSaveGame.PlayerFacilities.OfficeLevel;
                        upgradeStartTime = playerSaveGame.PlayerFacilities.OfficeUpgradeStartTime;
                        upgradeEndTime = playerSaveGame.PlayerFacilities.OfficeUpgradeEndTime;
                        upgradeBonusTime = playerSaveGame.PlayerFacilities.OfficeUpgradeBonusTime;
                        int nbStaf = playerSaveGame.Staff.Count;
                        for(int j = 0; j < nbStaf; j++)
                        {
                            if(playerSaveGame.Staff[j].Status != (int)StaffStatus.Fired)
                            {
                                occupation++;
                            }
                        }

                        break;
                    case FacilityType.Map:
                        level = playerSaveGame.PlayerFacilities.MapLevel;
                        upgradeStartTime = playerSaveGame.PlayerFacilities.MapUpgradeStartTime;
                        upgradeEndTime = playerSaveGame.PlayerFacilities.MapUpgradeEndTime;
                        upgradeBonusTime = playerSaveGame.PlayerFacilities.MapUpgradeBonusTime;
                        int nbCities = playerSaveGame.CitiesInfos.Count;
                        for(int j = 0; j < nbCities; j++)
                        {
                            if(playerSaveGame.CitiesInfos[j].Status != (int)CityStatus.Locked)
                            {
                                occupation++;
                            }
                        }

                        break;
                    case FacilityType.Hangar:
                        level = playerSaveGame.PlayerFacilities.HangarLevel;
                        upgradeStartTime = playerSaveGame.PlayerFacilities.HangarUpgradeStartTime;
                        upgradeEndTime = playerSaveGame.PlayerFacilities.HangarUpgradeEndTime;
                        upgradeBonusTime = playerSaveGame.PlayerFacilities.HangarUpgradeBonusTime;
                        occupation = playerSaveGame.Airplanes.Count;
                        break;
                }

                // Collects the catalog rows of this facility type into a level-keyed table of
                // cost, capacity and upgrade time.
                IList<FacilityVO> facilityVOs = facilityModel.Get();
                int nbFacilityVOs = facilityVOs.Count;
                for(int k = 0; k < nbFacilityVOs; k++)
                {
                    if(facilityVOs[k].Type == (int)type)
                    {
                        levels.Add(facilityVOs[k].Level, new PlayerFacilityLevelVO(facilityVOs[k].Level, 
                                                                                facilityVOs[k].Cost,
                                                                                facilityVOs[k].Capacity,
                                                                                facilityVOs[k].UpgradeTime));
                    }
                }
                PlayerFacilityInfosVO vo = new PlayerFacilityInfosVO(level,
                                       maxLevel,
                                       occupation,
                                       levels,
                                       upgradeStartTime,
                                       upgradeEndTime,
                                       upgradeBonusTime);
                facilitiesVOs.Add(type, vo);
                // An upgrade in progress is rescheduled under Facility_ plus the type name, the
                // key UpgradeFacility and ApplyItemToFacility also use.
                if(vo.UpgradeStartTime > 0 && vo.UpgradeEndTime > 0)
                {
                    timeManager.ScheduleTask("Facility_" + type, vo.UpgradeRemainingTime, type, OnFacilityUpgraded);
                }
            }
        }

        /// <summary>
        /// Saved staff whose id is no longer in staffModel is dropped.
        /// </summary>
        private void LoadStaff(PlayerSaveGame playerSaveGame)
        {
            int nbStaff = playerSaveGame.Staff.Count;
            for(int i = 0; i < nbStaff; i++)
            {
                if(staffModel.Exists(playerSaveGame.Staff[i].StaffId))
                {
                    
                    staffVOs.Add(playerSaveGame.Staff[i].StaffId, 
                                 new PlayerStaffInfosVO(staffModel.Get(playerSaveGame.Staff[i].StaffId),
                                                           playerSaveGame.Staff[i].XP, 
                                                           playerSaveGame.Staff[i].QualityBonus,
                                                           playerSaveGame.Staff[i].LastEnergy,
                                                           playerSaveGame.Staff[i].LastEnergyUpdateTime, 
                                                           gameConfig.EnergyReturnRate,
                                                           (StaffStatus)playerSaveGame.Staff[i].Status));
                }
            }
        }

        /// <summary>
        /// Rebuilds each saved airplane with its services, pilot, crew, city and flight, rearms its
        /// timers and places it in the visible list and in a city's airplane list.
        /// </summary>
        private void LoadAirplanes(PlayerSaveGame playerSaveGame)
        {
            IList<ServiceVO> services = serviceModel.Get();
            int nbSignatureServices = services.Count;
            int nbAirplanes = playerSaveGame.Airplanes.Count;
            for(int i = 0; i < nbAirplanes; i++)
            {
                IDictionary<AirplaneServiceType, PlayerServicesVO> signatureServices = new Dictionary<AirplaneServiceType, PlayerServicesVO>();
                // For each service, keeps the first catalog service whose id appears in the
                // airplane's saved services, with its saved quality bonus; a type already filled
                // is not overwritten.
                for(int j = 0; j < nbSignatureServices; j++)
                {
                    AirplaneServiceType type = (AirplaneServiceType)services[j].Type;
                    int nbSavedSignatureServices = playerSaveGame.Airplanes[i].Services.Count;
                    for(int k = 0; k < nbSavedSignatureServices; k++)
                    {
                        if(services[j].Id == playerSaveGame.Airplanes[i].Services[k].ServiceId &&
                           !signatureServices.ContainsKey(type))
                        {
                            signatureServices.Add(type, new PlayerServicesVO(services[j], 
                                                                             playerSaveGame.Airplanes[i].Services[k].QualityBonus));
                            break;
                        }
                    }
                }

                // Types from Seats up to Max with no saved service fall back to the first catalog
                // service of that type with a bonus of 0, so every airplane ends up with one
                // service per type.
                for(int j = (int)AirplaneServiceType.Seats; j < (int)AirplaneServiceType.Max; j++)
                {
                    AirplaneServiceType type = (AirplaneServiceType)j;
                    if(!signatureServices.ContainsKey(type))
                    {
                        signatureServices.Add(type, new PlayerServicesVO(serviceModel.GetByType(type)[0], 0));
                    }
                }

                // Pilot and crew are resolved only when their ids are in staffVOs. The flight is
                // restored only when the save has one and both pilot and crew ids are known;
                // otherwise the airplane comes back without a flight.
                PlayerAirplaneVO vo = new PlayerAirplaneVO(playerSaveGame.Airplanes[i].Id,
                                                           airplaneModel.Get(playerSaveGame.Airplanes[i].AirplaneId),
                                                           playerSaveGame.Airplanes[i].CustomName,
                                                           playerSaveGame.Airplanes[i].Level,
                                                           playerSaveGame.Airplanes[i].UpgradeStartTime,
                                                           playerSaveGame.Airplanes[i].UpgradeEndTime,
                                                           playerSaveGame.Airplanes[i].UpgradeBonusTime,
                                                           !string.IsNullOrEmpty(playerSaveGame.Airplanes[i].PilotId) && staffVOs.ContainsKey(playerSaveGame.Airplanes[i].PilotId) ? staffVOs[playerSaveGame.Airplanes[i].PilotId] : null,
                                                           !string.IsNullOrEmpty(playerSaveGame.Airplanes[i].CrewId) && staffVOs.ContainsKey(playerSaveGame.Airplanes[i].CrewId) ? staffVOs[playerSaveGame.Airplanes[i].CrewId] : null,
                                                           GetCityInfos(playerSaveGame.Airplanes[i].CurrentCityId),
                                                           playerSaveGame.Airplanes[i].Flight != null && 
                                                                staffVOs.ContainsKey(playerSaveGame.Airplanes[i].PilotId) && 
                                                                staffVOs.ContainsKey(playerSaveGame.Airplanes[i].CrewId) ? 
                                                           new PlayerFlightVO(GetCityInfos(playerSaveGame.Airplanes[i].Flight.TargetCityId),
                                                                playerSaveGame.Airplanes[i].Flight.StartTime,
                                                                playerSaveGame.Airplanes[i].Flight.EndTime,
                                                                playerSaveGame.Airplanes[i].Flight.BonusTime,
                                                                playerSaveGame.Airplanes[i].Flight.LastQualityUpdate,
                                                                playerSaveGame.Airplanes[i].Flight.Quality,
                                                                playerSaveGame.Airplanes[i].Flight.MaxQuality,
                                                                playerSaveGame.Airplanes[i].Flight.BaseReward,
                                                                playerSaveGame.Airplanes[i].Flight.XPGain,
                                                                playerSaveGame.Airplanes[i].Flight.Passengers,
                                                                FTUEEnabled ? gameConfig.FTUEMinRemainingTime : 0,
                                                                gameConfig.HappinessDecreaseRate) : 
                                                           null,
                                                           gameConfig.ServiceCostAlter,
                                                           signatureServices);

                airplaneVOs.Add(vo.Id, vo);
                // An airplane with upgrade time left gets its completion task and stays out of the
                // visible list until OnAirplaneUpgraded adds it; a finished airplane above level 0
                // becomes visible right away.
                if(vo.UpgradeRemainingTime > 0)
                {
                    timeManager.ScheduleTask("AirplaneUpgrade_" + vo.Id, vo.UpgradeRemainingTime, vo.Id, OnAirplaneUpgraded);
                }
                else if(vo.Level > 0)
                {
                    playerAirplanesIds.Add(vo.Id);
                }

                // An airplane in flight is counted at its target city, where StartFlight placed
                // it, and its landing is rescheduled; a visible airplane on the ground is counted
                // at its current city.
                if(vo.Flight != null && vo.Flight.StartTime > 0 && vo.Flight.EndTime > 0)
                {
                    timeManager.ScheduleTask("PlayerAirplane_" + vo.Id, vo.Flight.RemainingTime, vo.Id, OnFlightLand);
                    GetCityInfos(vo.Flight.TargetCityInfos.Id).PlayerAirplanes.Add(vo);
                }
                else if(playerAirplanesIds.Contains(vo.Id))
                {
                    GetCityInfos(vo.CurrentCityInfos.Id).PlayerAirplanes.Add(vo);
                }
            }

            // Selection starts at the first visible airplane after each load.
            CurrentPlayerAirplanesIndex = 0;
        }

        /// <summary>
        /// Restores the discard time always, but the quests only at NEEDED_PLAYER_LEVEL or above.
        /// It reads saveGame, which Load has already set to the same object as the argument.
        /// </summary>
        private void LoadQuests(PlayerSaveGame playerSaveGame)
        {
            lastQuestDiscardTime = playerSaveGame.LastQuestDiscardTime;
            if(Level >= NEEDED_PLAYER_LEVEL)
            {
                int nbQuests = saveGame.Quests.Count;
                for(int i = 0; i < nbQuests; i++)
                {
                    PlayerQuestVO questVO = new PlayerQuestVO(questModel.Get(saveGame.Quests[i].QuestTemplateId),
                                                              saveGame.Quests[i].Value, 
                                                              GetCityInfos(saveGame.Quests[i].DestinationCityId),
                                                              saveGame.Quests[i].Progression, 
                                                              saveGame.Quests[i].IsCompleted, 
                                                              saveGame.Quests[i].IsClaimed, 
                                                              saveGame.Quests[i].Reward);
                    questsVOs.Add(questVO.Id, questVO);
                }
            }
        }

        /// <summary>
        /// Catalog-driven like LoadItems: every achievement gets an entry, starting from the
        /// catalog target Value with no progress when the save has no record, and a saved record
        /// overrides all four fields.
        /// </summary>
        private void LoadAchievements(PlayerSaveGame playerSaveGame)
        {
            IList<AchievementVO> achievements = achievementModel.Get();
            int nbAchievements = achievements.Count;
            int nbSavedAchievements = playerSaveGame.Achievements.Count;
            for(int i = 0; i < nbAchievements; i++)
            {
                int value = achievements[i].Value;
                int progression = 0;
                bool isCompleted = false;
                bool isClaimed = false;
                for(int j = 0; j < nbSavedAchievements; j++)
                {
                    if(playerSaveGame.Achievements[j].AchievementId == achievements[i].Id)
                    {
                        value = playerSaveGame.Achievements[j].Value;
                        progression = playerSaveGame.Achievements[j].Progression;
                        isCompleted = playerSaveGame.Achievements[j].IsCompleted;
                        isClaimed = playerSaveGame.Achievements[j].IsClaimed;
                        break;
                    }
                }
                achievementsVOs.Add(achievements[i].Id, new PlayerAchievementVO(achievements[i], value, progression, isCompleted, isClaimed));
            }
        }

        /// <summary>
        /// Restores the active calendar with its day and last claim time, then the count of
        /// completed runs per calendar id.
        /// </summary>
        private void LoadCalendar(PlayerSaveGame playerSaveGame)
        {
            playerCalendarVO = new PlayerCalendarVO(calendarModel.Get(playerSaveGame.Calendar.CalendarId), 
                                              playerSaveGame.Calendar.CalendarDay, 
                                              playerSaveGame.Calendar.LastCalendarClaimTime);
            int nbOccurences = playerSaveGame.Calendar.CalendarOccurences.Count;
            for(int i = 0; i < nbOccurences; i++)
            {
                calendarOccurences.Add(playerSaveGame.Calendar.CalendarOccurences[i].CalendarId, 
                                       playerSaveGame.Calendar.CalendarOccurences[i].Occurences);
            }
        }

        /// <summary>
        /// Store items are only restored at NEEDED_PLAYER_LEVEL or above and reuse the entries
        /// built by LoadItems, so LoadItems must run first.
        /// </summary>
        private void LoadStoreItems(PlayerSaveGame playerSaveGame)
        {
            if(Level >= NEEDED_PLAYER_LEVEL)
            {
                int nbStoreItems = saveGame.StoreItems.Count;
                for(int i = 0; i < nbStoreItems; i++)
                {
                    storeItemsVOs.Add(saveGame.StoreItems[i], GetPlayerItem(saveGame.StoreItems[i]));
                }
            }
        }

        /// <summary>
        /// Rolls new quests and store items, records the time and arms the next run 24 hours later;
        /// the data argument is not read. UpdateScheduledTask is used when a task under this key
        /// already exists, ScheduleTask otherwise.
        /// </summary>
        private void RegenerateGlobalElements(object data)
        {
            GenerateQuests(gameConfig.QuestsToGenerate);
            GenerateStoreItems();

            lastGlobalGenerationTime = (int)DateTime.GetUTCTimeInSeconds();
            if(timeManager.IsScheduled("RegenerateGlobalElements"))
            {
                timeManager.UpdateScheduledTask("RegenerateGlobalElements", GlobalGenerationRemainingTime, null, RegenerateGlobalElements);
            }
            else
            {
                timeManager.ScheduleTask("RegenerateGlobalElements", GlobalGenerationRemainingTime, null, RegenerateGlobalElements);
            }

            DoSave();
        }

        /// <summary>
        /// Closes random cities by giving them unused negative events. The number of closures comes
        /// from gameConfig.NbOfClosuresByNbOfCities, whose entries read min,max,count over the
        /// number of Useable cities, and cities already NotUseable count against that number.
        /// </summary>
        private void ComputeRandomClosures()
        {
            IList<CityInfosVO> availableCities = new List<CityInfosVO>();
            int nbUseableCities = 0;
            int nbNotUseableCities = 0;
            // Useable cities without an event or with a positive one are candidates; NotUseable
            // cities are only counted.
            foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
            {
                switch(city.Value.Status)
                {
                    case CityStatus.Useable:
                        nbUseableCities++;
                        if(city.Value.Event == null || city.Value.Event.Type == EventType.Positive)
                        {
                            availableCities.Add(city.Value);
                        }

                        break;

                    case CityStatus.NotUseable:
                        nbNotUseableCities++;
                        break;
                }
            }

            IList<EventVO> events = GetAvailableCityEvents(EventType.Negative);
            IList<string> brackets = gameConfig.NbOfClosuresByNbOfCities;
            int nbBrackets = brackets.Count;
            int nbRandomClosures = 0;
            // The first bracket containing the useable count wins, and entries with fewer than
            // three fields are skipped: with 6 useable cities, the entry 5,8,3 gives 3 closures.
            for(int i = 0; i < nbBrackets; i++)
            {
                string[] splits = brackets[i].Split(',');
                if(splits.Length > 2)
                {
                    int min = int.Parse(splits[0]);
                    int max = int.Parse(splits[1]);
                    int nb = int.Parse(splits[2]);
                    if(nbUseableCities >= min && nbUseableCities <= max)
                    {
                        nbRandomClosures = nb;
                        break;
                    }
                }
            }

            if(nbRandomClosures > 0)
            {
                int totalCities = availableCities.Count;
                // Already closed cities are subtracted and the result capped at the candidate
                // count, so 3 closures with 1 city already closed gives 2; a result of zero or
                // less skips the loop.
                nbRandomClosures = Mathf.Min(nbRandomClosures - nbNotUseableCities, totalCities);
                for(int i = 0; i < nbRandomClosures; i++)
                {
                    int nbAvailableEvents = events.Count;
                    // Once the negative events are used up, the remaining iterations do nothing.
                    if(nbAvailableEvents <= 0)
                    {
                        continue;
                    }

                    // The chosen city leaves the pool, so no city is closed twice in one run.
                    int randomCity = UnityEngine.Random.Range(0, totalCities);
                    string cityId = availableCities[randomCity].Id;
                    availableCities.RemoveAt(randomCity);
                    totalCities -= 1;
                    citiesVOs[cityId].Status = CityStatus.NotUseable;
                    int randomEvent = UnityEngine.Random.Range(0, nbAvailableEvents);
                    citiesVOs[cityId].Event = events[randomEvent];
                    citiesVOs[cityId].EventStartTime = (int)DateTime.GetUTCTimeInSeconds();
                    // The closure lasts the event's Duration from now, and its end is scheduled
                    // like the ones restored in LoadCities.
                    citiesVOs[cityId].EventEndTime = citiesVOs[cityId].EventStartTime + citiesVOs[cityId].Event.Duration;
                    if(citiesVOs[cityId].EventStartTime > 0 && citiesVOs[cityId].EventEndTime > 0)
                    {
                        timeManager.ScheduleTask("CityClosure_" + citiesVOs[cityId].Id, citiesVOs[cityId].EventRemainingTime, citiesVOs[cityId].Id, OnCityClosureEnded);
                    }

                    // The event leaves the pool so each closure gets a different event.
                    events.Remove(citiesVOs[cityId].Event);
                }
            }
        }

        /// <summary>
        /// Clears FTUEEnabled; the scheduled save then goes through because Save no longer skips.
        /// </summary>
        public void CompleteTuto()
        {
            FTUEEnabled = false;
            DoSave();
        }

        /// <summary>
        /// Uses ForceSave(false) because with FTUEEnabled set again a regular save would be skipped
        /// and the restart would not be written.
        /// </summary>
        public void RestartTuto()
        {
            FTUEEnabled = true;
            ForceSave(false);
        }

        /// <summary>
        /// Asks for the rate popup only outside FTUE, when the game is not rated and more than
        /// RateUsPopupDelay seconds have passed since LastRateUsPopupTime; this method does not
        /// update that time itself.
        /// </summary>
        public void ShowRateUsPopup()
        {
            if(!FTUEEnabled && !GameIsRated)
            {
                double now = DateTime.GetUTCTimeInSeconds();
                if(now - LastRateUsPopupTime > gameConfig.RateUsPopupDelay)
                {
                    eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.RATE_US, 
                                                                                          "ATM_GENERAL_PANEL_41".ToLocalizedString(), 
                                                                                          true));
                }
            }
        }
        #endregion
        
        #region LOAD_SAVE
        /// <summary>
        /// Called by Zenject on the fixed update loop. The save fires on the first tick at or after
        /// the deadline set by DoSave, and only once Load has finished.
        /// </summary>
        public void FixedTick()
        {
            if(isLoaded && doSave > 0 && doSave <= DateTime.GetUTCTimeInSeconds())
            {
                Save();
            }

            // In FTUE, when the selected airplane's flight sits exactly at its MinimumTime, its
            // landing task is refreshed with the current remaining time.
            if(FTUEEnabled)
            {
                PlayerAirplaneVO airplane = GetCurrentPlayerAirplane();
                if(airplane != null && airplane.InFlight && airplane.Flight.MinimumTime > 0 && airplane.Flight.RemainingTime == airplane.Flight.MinimumTime)
                {
                    timeManager.UpdateScheduledTask("PlayerAirplane_" + airplane.Id, airplane.Flight.RemainingTime, airplane.Id, OnFlightLand);
                }
            }
        }

        /// <summary>
        /// Sets a deadline rather than saving, so all changes within the next second are written
        /// together by FixedTick.
        /// </summary>
        private void DoSave()
        {
            doSave = DateTime.GetUTCTimeInSeconds() + 1;
        }

        /// <summary>
        /// Copies every runtime collection back into saveGame and writes it. With checkFTUEStatus
        /// set and FTUEEnabled true nothing is written and the pending save is dropped. Items,
        /// parts, staff and airplanes are updated in place or appended; cities, quests,
        /// achievements and store items are cleared and rebuilt; the calendar record is replaced.
        /// </summary>
        private void Save(bool checkFTUEStatus = true)
        {            
            if(checkFTUEStatus && FTUEEnabled)
            {
                Debug.Log("NO SAVE IN TUTO MODE !");
                doSave = -1;
                return;
            }

            Debug.Log("SAVE !");

            // PLAYER
            saveGame.TutoEnabled = FTUEEnabled;  
            saveGame.Locale = Locale;
            saveGame.GameIsRated = GameIsRated;
            saveGame.RewardLeaderboard = RewardLeaderboard;  
            saveGame.Resources.Resources = resources;
            saveGame.PlayerCity.CityId = DefaultCity.Id;
            saveGame.LasWelcomeScreenAdTime = LastWelcomeScreenAdTime;
            saveGame.LastRateUsPopupTime = LastRateUsPopupTime;
            saveGame.ActivateNotification = ActivateNotification;

            // ITEMS
            foreach(KeyValuePair<string, PlayerItemVO> item in itemsVOs)
            {
                // Existing entries are updated and unknown ones appended, so saved items are never
                // removed from the list.
                bool isFound = false;
                int nbSaveItems = saveGame.Items.Count;
                for(int i = 0; i < nbSaveItems; i++)
                {
                    if(saveGame.Items[i].ItemId == item.Key)
                    {
                        saveGame.Items[i].Quantity = item.Value.Quantity;
                        isFound = true;
                        break;
                    }
                }

                if(!isFound)
                {
                    saveGame.Items.Add(new PlayerItemData(item.Value.Item.Id, item.Value.Quantity));
                }
            }

            // PARTS
            foreach(KeyValuePair<string, PlayerPartVO> part in partsVOs)
            {
                bool isFound = false;
                int nbSaveParts = saveGame.Parts.Count;
                for(int i = 0; i < nbSaveParts; i++)
                {
                    if(saveGame.Parts[i].PartId == part.Key)
                    {
                        saveGame.Parts[i].Quantity = part.Value.Quantity;
                        isFound = true;
                        break;
                    }
                }

                if(!isFound)
                {
                    saveGame.Parts.Add(new PlayerPartData(part.Key, part.Value.Quantity));
                }
            }

            // CITIES
            saveGame.CitiesInfos.Clear();
            // Cities are rebuilt from scratch, writing an empty event id for a city without an
            // event, which LoadCities reads back as no event.
            foreach(KeyValuePair<string, CityInfosVO> cityInfo in citiesVOs)
            {
                saveGame.CitiesInfos.Add(new PlayerCityInfosData(saveGame,
                                                                 cityInfo.Key,
                                                                 cityInfo.Value.Level,
                                                                 cityInfo.Value.LastPassengers,
                                                                 cityInfo.Value.LastPassengersUpdateTime,
                                                                 cityInfo.Value.UpgradeStartTime,
                                                                 cityInfo.Value.UpgradeEndTime,
                                                                 cityInfo.Value.UpgradeBonusTime,  
                                                                 (int)cityInfo.Value.Status,
                                                                 cityInfo.Value.EventStartTime,
                                                                 cityInfo.Value.EventEndTime,
                                                                 cityInfo.Value.Event == null ? string.Empty : cityInfo.Value.Event.Id));
            }  

            // FACILITIES
            foreach(KeyValuePair<FacilityType, PlayerFacilityInfosVO> facility in facilitiesVOs)
            {
                // Only Office, Map and Hangar have save fields; other facility types are not
                // written.
                switch(facility.Key)
                {
                    case FacilityType.Office:
                        saveGame.PlayerFacilities.OfficeLevel = facility.Value.Level;  
                        saveGame.PlayerFacilities.OfficeUpgradeStartTime = facility.Value.UpgradeStartTime; 
                        saveGame.PlayerFacilities.OfficeUpgradeEndTime = facility.Value.UpgradeEndTime; 
                        saveGame.PlayerFacilities.OfficeUpgradeBonusTime = facility.Value.UpgradeBonusTime;
                        break;

                    case FacilityType.Map:
                        saveGame.PlayerFacilities.MapLevel = facility.Value.Level;  
                        saveGame.PlayerFacilities.MapUpgradeStartTime = facility.Value.UpgradeStartTime; 
                        saveGame.PlayerFacilities.MapUpgradeEndTime = facility.Value.UpgradeEndTime; 
                        saveGame.PlayerFacilities.MapUpgradeBonusTime = facility.Value.UpgradeBonusTime;
                        break;

                    case FacilityType.Hangar:
                        saveGame.PlayerFacilities.HangarLevel = facility.Value.Level;  
                        saveGame.PlayerFacilities.HangarUpgradeStartTime = facility.Value.UpgradeStartTime; 
                        saveGame.PlayerFacilities.HangarUpgradeEndTime = facility.Value.UpgradeEndTime; 
                        saveGame.PlayerFacilities.HangarUpgradeBonusTime = facility.Value.UpgradeBonusTime;
                        break;
                }
            }       

            // STAFF
            foreach(KeyValuePair<string, PlayerStaffInfosVO> staffInfo in staffVOs)
            {
                bool isFound = false;
                int nbStaff = saveGame.Staff.Count;
                for(int i = 0; i < nbStaff; i++)
                {
                    if(saveGame.Staff[i].StaffId == staffInfo.Key)
                    {
                        saveGame.Staff[i].XP = staffInfo.Value.XP;
                        saveGame.Staff[i].QualityBonus = staffInfo.Value.QualityBonus;
                        saveGame.Staff[i].LastEnergy = staffInfo.Value.LastEnergy;
                        saveGame.Staff[i].LastEnergyUpdateTime = staffInfo.Value.LastEnergyUpdateTime;
                        saveGame.Staff[i].Status = (int)staffInfo.Value.Status;
                        isFound = true;
                        break;
                    }
                }

                if(!isFound)
                {
                    saveGame.Staff.Add(new PlayerStaffData(saveGame, 
                                                           staffInfo.Key, 
                                                           staffInfo.Value.XP, 
                                                           staffInfo.Value.QualityBonus,
                                                           staffInfo.Value.LastEnergy, 
                                                           staffInfo.Value.LastEnergyUpdateTime, 
                                                           (int)staffInfo.Value.Status));
                }
            } 

            // AIRPLANES  
            foreach(KeyValuePair<string, PlayerAirplaneVO> airplaneInfo in airplaneVOs)
            {
                // Name, pilot and crew are stored as empty strings when absent, which
                // LoadAirplanes reads back as unassigned.
                bool isFound = false;
                int nbPlayerAirplanes = saveGame.Airplanes.Count;
                for(int i = 0; i < nbPlayerAirplanes; i++)
                {
                    if(saveGame.Airplanes[i].Id == airplaneInfo.Key)
                    {
                        saveGame.Airplanes[i].CustomName = airplaneInfo.Value.CustomName == null ? string.Empty : airplaneInfo.Value.CustomName;
                        saveGame.Airplanes[i].Level = airplaneInfo.Value.Level;
                        saveGame.Airplanes[i].UpgradeStartTime = airplaneInfo.Value.UpgradeStartTime;
                        saveGame.Airplanes[i].UpgradeEndTime = airplaneInfo.Value.UpgradeEndTime;
                        saveGame.Airplanes[i].UpgradeBonusTime = airplaneInfo.Value.UpgradeBonusTime;
                        saveGame.Airplanes[i].PilotId = airplaneInfo.Value.Pilot == null ? string.Empty : airplaneInfo.Value.Pilot.Id;
                        saveGame.Airplanes[i].CrewId = airplaneInfo.Value.Crew == null ? string.Empty : airplaneInfo.Value.Crew.Id;
                        saveGame.Airplanes[i].CurrentCityId = airplaneInfo.Value.CurrentCityInfos.Id;
                        saveGame.Airplanes[i].Flight = airplaneInfo.Value.Flight == null ? 
                                                       null : 
                                                       new PlayerFlightData(airplaneInfo.Value.Flight.Id, 
                                                                            airplaneInfo.Value.Flight.TargetCityInfos.Id,
                                                                            airplaneInfo.Value.Flight.StartTime,
                                                                            airplaneInfo.Value.Flight.EndTime,
                                                                            airplaneInfo.Value.Flight.BonusTime,
                                                                            airplaneInfo.Value.Flight.LastQualityUpdate,
                                                                            airplaneInfo.Value.Flight.Quality,
                                                                            airplaneInfo.Value.Flight.MaxQuality,
                                                                            airplaneInfo.Value.Flight.BaseReward,
                                                                            airplaneInfo.Value.Flight.XPGain,
                                                                            airplaneInfo.Value.Flight.Passengers);
                        // The service list is rebuilt so it holds exactly the airplane's current
                        // services.
                        saveGame.Airplanes[i].Services.Clear();
                        foreach(KeyValuePair<AirplaneServiceType, PlayerServicesVO> signatureService in airplaneInfo.Value.Services)
                        {
                            saveGame.Airplanes[i].Services.Add(new PlayerServiceData(signatureService.Value.Service.Id, signatureService.Value.QualityBonus));
                        }

                        isFound = true;
                        break;
                    }
                }

                // Airplanes created since the last save, such as those from CraftAirplane or
                // AddAirplane, are appended as new records.
                if(!isFound)
                {
                    IList<PlayerServiceData> signatureServices = new List<PlayerServiceData>();
                    foreach(KeyValuePair<AirplaneServiceType, PlayerServicesVO> signatureService in airplaneInfo.Value.Services)
                    {
                        signatureServices.Add(new PlayerServiceData(signatureService.Value.Service.Id, signatureService.Value.QualityBonus));
                    }

                    saveGame.Airplanes.Add(new PlayerAirplaneData(saveGame,
                                                                  airplaneInfo.Key, 
                                                                  airplaneInfo.Value.Airplane.Id,
                                                                  airplaneInfo.Value.CustomName,
                                                                  airplaneInfo.Value.Level,
                                                                  airplaneInfo.Value.UpgradeStartTime,
                                                                  airplaneInfo.Value.UpgradeEndTime,
                                                                  airplaneInfo.Value.UpgradeBonusTime,
                                                                  airplaneInfo.Value.Pilot == null ? string.Empty : airplaneInfo.Value.Pilot.Id,
                                                                  airplaneInfo.Value.Crew == null ? string.Empty : airplaneInfo.Value.Crew.Id,
                                                                  airplaneInfo.Value.CurrentCityInfos.Id,
                                                                  airplaneInfo.Value.Flight == null ? 
                                                                    null : 
                                                                    new PlayerFlightData(airplaneInfo.Value.Flight.Id, 
                                                                                         airplaneInfo.Value.Flight.TargetCityInfos.Id,
                                                                                         airplaneInfo.Value.Flight.StartTime,
                                                                                         airplaneInfo.Value.Flight.EndTime,
                                                                                         airplaneInfo.Value.Flight.BonusTime,
                                                                                         airplaneInfo.Value.Flight.LastQualityUpdate,
                                                                                         airplaneInfo.Value.Flight.Quality,
                                                                                         airplaneInfo.Value.Flight.MaxQuality,
                                                                                         airplaneInfo.Value.Flight.BaseReward,
                                                                                         airplaneInfo.Value.Flight.XPGain,
                                                                                         airplaneInfo.Value.Flight.Passengers),
                                                                  signatureServices));
                }
            }

            // Saved airplanes that no longer exist, such as dismantled ones, are removed; the loop
            // runs backwards so RemoveAt does not skip entries, and it only runs when the counts
            // differ.
            int nbAirplanes = saveGame.Airplanes.Count;
            if(airplaneVOs.Count != nbAirplanes)
            {
                for(int i = nbAirplanes - 1; i >= 0; i--)
                {
                    if(!airplaneVOs.ContainsKey(saveGame.Airplanes[i].Id))
                    {
                        saveGame.Airplanes.RemoveAt(i);
                    }
                }
            }

            // QUESTS        
            saveGame.LastQuestDiscardTime = this.lastQuestDiscardTime;    
            // The regeneration time is saved so Load can rearm the daily timer with the right
            // remaining time.
            saveGame.LastGlobalGenerationTime = lastGlobalGenerationTime;
            saveGame.Quests.Clear();
            foreach(KeyValuePair<string, PlayerQuestVO> quest in questsVOs)
            {
                saveGame.Quests.Add(new PlayerQuestData(quest.Key, 
                                                        quest.Value.QuestTemplateVO.Id, 
                                                        quest.Value.Value, 
                                                        quest.Value.DestinationCity.Id, 
                                                        quest.Value.Progression, 
                                                        quest.Value.IsCompleted, 
                                                        quest.Value.IsClaimed,
                                                        quest.Value.Reward));
            }

            // ACHIEVEMENTS
            saveGame.Achievements.Clear();
            foreach(KeyValuePair<string, PlayerAchievementVO> achievement in achievementsVOs)
            {
                saveGame.Achievements.Add(new PlayerAchievementData( achievement.Value.AchievementVO.Id, 
                                                                     achievement.Value.Value,
                                                                     achievement.Value.Progression, 
                                                                     achievement.Value.IsCompleted, 
                                                                     achievement.Value.IsClaimed));
            }

            // CALENDAR
            IList<PlayerCalendarOccurrenceData> occurences = new List<PlayerCalendarOccurrenceData>();
            foreach(KeyValuePair<string,int> occurence in calendarOccurences)
            {
                occurences.Add(new PlayerCalendarOccurrenceData(occurence.Key, occurence.Value));
            }

            // The calendar record is replaced rather than updated, carrying the occurrence counts
            // built above.
            saveGame.Calendar = new PlayerCalendarData(playerCalendarVO.Id, playerCalendarVO.CurrentDay, playerCalendarVO.LastCalendarClaimTime, occurences);

            // STORE
            saveGame.StoreItems.Clear();
            foreach(KeyValuePair<string, PlayerItemVO> storeItem in storeItemsVOs)
            {
                saveGame.StoreItems.Add(storeItem.Key);
            }

            // The write result comes back through SaveCallback; the pending deadline is cleared
            // right after the call.
            saveGame.Save(SaveCallback);
            doSave = -1;
        }

        /// <summary>
        /// Saves immediately instead of waiting for FixedTick. SaveRate on the online server
        /// settings is set to 0 only for the duration of this Save call and restored afterwards;
        /// pass false to write even while FTUEEnabled is set.
        /// </summary>
        public void ForceSave(bool checkFTUEStatus = true)
        {
            int saveRate = saveGame.PlayerData.OnlineServer.SaveRate;
            saveGame.PlayerData.OnlineServer.SaveRate = 0;
            Save(checkFTUEStatus);
            saveGame.PlayerData.OnlineServer.SaveRate = saveRate;            
        }

        /// <summary>
        /// Deletes the save file under Application.persistentDataPath; the state held by this model
        /// is left as it is.
        /// </summary>
        public void ResetSaveGame()
        {
            Debug.Log("RESET SAVEGAME !");
            File.Delete(Application.persistentDataPath + "/playerData.crypt");
        }

        /// <summary>
        /// A failed write is logged and shown to the player as a system message.
        /// </summary>
        private void SaveCallback(bool result)
        {
            if(!result)
            {
                RaiseError("Unable to write the savegame");
            }
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Logs the text and broadcasts it unchanged as a System message; the texts passed within
        /// this class are plain strings, not localization keys.
        /// </summary>
        private void RaiseError(string error)
        {
            Debug.LogError(error);
            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(error, SystemMessageEventArgs.MessageType.System));
        }
        #endregion
       
        #region ACHIEVEMENTS
        /// <summary>
        /// Returns a new list on each call, so callers can reorder it without affecting the model.
        /// </summary>
        public IList<PlayerAchievementVO> GetAchievements()
        {
            return new List<PlayerAchievementVO>(achievementsVOs.Values);
        }

        public PlayerAchievementVO GetAchievement(string id)
        {
            PlayerAchievementVO vo;
            if(achievementsVOs.TryGetValue(id, out vo))
            {
                return vo;
            }
            return null;
        }
        
        /// <summary>
        /// Advances an achievement unless it is already complete. Accumulate adds number and caps
        /// at the target, so target 10, progress 8 and number 5 give 10; Reach replaces the
        /// progress with number. Completion follows the operator, Equal or GreaterOrEqualThan.
        /// Unknown ids are ignored, and known ones are passed to SyncAchievement even when nothing
        /// changed.
        /// </summary>
        public void UpdateAchievement(string id, int number)
        {
            PlayerAchievementVO vo;
            if(achievementsVOs.TryGetValue(id, out vo))
            {
                int newProgression = 0;
                if(!vo.IsCompleted)
                {
                    switch((QuestBehaviour)vo.AchievementVO.Behaviour)
                    {
                        case QuestBehaviour.Accumulate:
                            newProgression = Mathf.Min(vo.Value, vo.Progression + number);
                            vo.Progression = newProgression;
                            break;

                        case QuestBehaviour.Reach:
                            newProgression = number;
                            vo.Progression = newProgression;
                            break;
                    }

                    switch((QuestOperator)vo.AchievementVO.Operator)
                    {
                        case QuestOperator.Equal:
                            if (newProgression == vo.Value)
                            {
                                vo.IsCompleted = true;
                            }
                            break;

                        case QuestOperator.GreaterOrEqualThan:
                            if (newProgression >= vo.Value)
                            {
                                vo.IsCompleted = true;
                            }
                            break;
                    }
                }

                SyncAchievement(vo, number);
            }
        }

        /// <summary>
        /// Re-reports every achievement with an increment of 0, which under SyncAchievement's rules
        /// only re-sends unlocks of completed Reach achievements.
        /// </summary>
        public void SyncAchievements()
        {
            foreach(KeyValuePair<string, PlayerAchievementVO> vo in achievementsVOs)
            {
                SyncAchievement(vo.Value, 0);
            }
        }

        /// <summary>
        /// Only achievements with a GPlayId are reported: Accumulate ones send the increment when
        /// it is positive, Reach ones send an unlock once completed.
        /// </summary>
        private void SyncAchievement(PlayerAchievementVO playerAchievementVO, int increment)
        {
            if(!string.IsNullOrEmpty(playerAchievementVO.AchievementVO.GPlayId))
            {
                switch((QuestBehaviour)playerAchievementVO.AchievementVO.Behaviour)
                {
                     case QuestBehaviour.Accumulate:
                        if (increment > 0)
                        {
                            socialGameManager.ReportAchievementProgress(playerAchievementVO.AchievementVO.GPlayId, increment, null);
                        }
                        break;

                     case QuestBehaviour.Reach:
                        if (playerAchievementVO.IsCompleted)
                        {
                            socialGameManager.UnlockAchievement(playerAchievementVO.AchievementVO.GPlayId, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Grants the reward once: IsClaimed blocks a second claim, and incomplete achievements
        /// cannot be claimed.
        /// </summary>
        public void ClaimAchievement(string id)
        {
            PlayerAchievementVO vo;
            if(achievementsVOs.TryGetValue(id, out vo))
            {
                if(vo.IsCompleted && !vo.IsClaimed)
                {
                    AddResources(vo.Reward, "ACHIEVEMENT_REWARD");
                    vo.IsClaimed = true;
                }
            }
        }
        #endregion
 
        #region AIRPLANES
        /// <summary>
        /// Player airplane targeted by Plane items in ApplyItemToAirplane.
        /// </summary>
        public string SelectedCraftingAirplaneId
        {
            get;
            set;
        }

        /// <summary>
        /// Average of pilot and crew energy ratios as a percentage, with energies truncated to
        /// whole numbers: pilot 50/100 and crew 80/100 give (0.5 + 0.8) / 2 = 65. It is 100 in
        /// FTUE. Needs a selected airplane with pilot and crew.
        /// </summary>
        public int RushChanceOfSuccess
        {
            get
            {
                if(FTUEEnabled)
                {
                    return 100;
                }

                PlayerAirplaneVO airplaneVO = GetCurrentPlayerAirplane();
                float p = ((int)airplaneVO.Pilot.Energy / (float)airplaneVO.Pilot.MaxEnergy + (int)airplaneVO.Crew.Energy / (float)airplaneVO.Crew.MaxEnergy) / 2;
                return (int)(p * 100);
            }
        }   

        public int RushChanceOfIncident
        {
            get
            {
                return 100 - RushChanceOfSuccess;
            }
        }

        /// <summary>
        /// Counts every owned airplane, including those still being crafted.
        /// </summary>
        public int PlayerAirplanesCount 
        { 
            get
            {
                return airplaneVOs.Count;
            }
        }

        /// <summary>
        /// Counts only the airplanes in playerAirplanesIds.
        /// </summary>
        public int VisiblePlayerAirplanesCount 
        { 
            get
            {
                return playerAirplanesIds.Count;
            }
        }

        /// <summary>
        /// Highest reachable flight quality: the largest final QLTYlvl value among catalog pilots
        /// plus the largest among catalog crew, e.g. 40 + 30 = 70. StartFlight uses it as the
        /// flight's MaxQuality.
        /// </summary>
        public int MaxQuality
        {
            get
            {
                int maxPilot = 0;
                int maxCrew = 0;
                IList<StaffVO> staff = staffModel.Get();
                int nbStaff = staff.Count;
                for(int i = 0; i < nbStaff; i++)
                {
                    switch((StaffType)staff[i].Type)
                    {
                        case StaffType.Pilot:
                            maxPilot = Mathf.Max(maxPilot, staff[i].QLTYlvl[staff[i].QLTYlvl.Count - 1]);
                            break;

                        case StaffType.Crew:
                            maxCrew = Mathf.Max(maxCrew, staff[i].QLTYlvl[staff[i].QLTYlvl.Count - 1]);
                            break;
                    }
                }

                return maxPilot + maxCrew;
            }
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public PlayerAirplaneVO GetPlayerAirplane(string playerAirplaneId)
        {
            return airplaneVOs.ContainsKey(playerAirplaneId) ? airplaneVOs[playerAirplaneId] : null;
        }

        public IList<PlayerAirplaneVO> GetPlayerAirplanes()
        {
            return new List<PlayerAirplaneVO>(airplaneVOs.Values);
        }

        /// <summary>
        /// Filters the list returned by airplaneModel.Get() to purchasable airplanes unlocked at or
        /// below level, walking backwards so RemoveAt does not skip entries.
        /// </summary>
        public IList<AirplaneVO> GetPurchasableAirplanesByUnlockAfter(int level)
        {
            IList<AirplaneVO> airplanes = airplaneModel.Get();
            int nbAirplanes = airplanes.Count;
            for(int i = nbAirplanes - 1; i>= 0; i--)
            {
                if(!airplanes[i].Purchasable || airplanes[i].UnlockAfterLevel > level)
                {
                    airplanes.RemoveAt(i);
                }
            }

            return airplanes;
        }

        /// <summary>
        /// Lists owned airplanes whose catalog entry is purchasable.
        /// </summary>
        public IList<PlayerAirplaneVO> GetDismantableAirplanes()
        {
            IList<PlayerAirplaneVO> available = new List<PlayerAirplaneVO>();
            foreach(PlayerAirplaneVO airplane in airplaneVOs.Values)
            {
                if(airplane.Airplane.Purchasable)
                {
                    available.Add(airplane);
                }
            }

            return available;
        }

        /// <summary>
        /// Builds one entry per catalog airplane: an owned airplane of that type still at level 0
        /// is preferred so crafting in progress shows up, otherwise purchasable catalog airplanes
        /// get an entry with no player airplane.
        /// </summary>
        public IList<CraftableAirplaneVO> GetCraftableAirplanes()
        {
            IList<CraftableAirplaneVO> available = new List<CraftableAirplaneVO>();
            IList<AirplaneVO> airplanes = airplaneModel.Get();
            IList<PlayerAirplaneVO> playerAirplanes = GetPlayerAirplanes();
            int nbAirplanes = airplanes.Count;
            int nbPlayerAirplanes = playerAirplanes.Count;
            for(int i = 0; i < nbAirplanes; i++)
            {
                CraftableAirplaneVO airplaneVO = null;
                for(int j = 0; j < nbPlayerAirplanes; j++)
                {
                    if(playerAirplanes[j].Airplane.Id == airplanes[i].Id && playerAirplanes[j].Level == 0)
                    {
                        airplaneVO = new CraftableAirplaneVO(playerAirplanes[j].Airplane, playerAirplanes[j]);
                        break;
                    }
                }

                if(airplaneVO == null && airplanes[i].Purchasable)
                {
                    airplaneVO = new CraftableAirplaneVO(airplanes[i], null);
                }

                if(airplaneVO != null)
                {
                    available.Add(airplaneVO);
                }
            }

            // SORT BY UNLOCK AFTER LEVEL
            (available as List<CraftableAirplaneVO>).Sort(delegate(CraftableAirplaneVO o1, CraftableAirplaneVO o2)
            {
                // Orders by UnlockAfterLevel, then by id: the level difference is multiplied by
                // 1000 so it dominates the id comparison, e.g. levels 3 and 1 give 2000 plus the
                // id comparison.
                int ret = 0;
                if (o1 != o2)
                {
                    ret = (o1.Airplane.UnlockAfterLevel - o2.Airplane.UnlockAfterLevel) * 1000;
                    ret += o1.Airplane.Id.CompareTo(o2.Airplane.Id);
                }

                return ret;
            });

            return available;
        }

        /// <summary>
        /// Returns the 1-based position in the visible list, or -1 for an airplane not in it.
        /// </summary>
        public int GetPlayerAirplaneNumber(string playerAirplaneId)
        {
            int nb = playerAirplanesIds.Count;
            for(int i = 0; i < nb; i++)
            {
                if(playerAirplanesIds[i] == playerAirplaneId)
                {
                    return i + 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null when the index is past the end, for example when no airplane is visible
        /// yet.
        /// </summary>
        public PlayerAirplaneVO GetCurrentPlayerAirplane()
        {
            if(CurrentPlayerAirplanesIndex < playerAirplanesIds.Count)
            {
                return GetPlayerAirplane(playerAirplanesIds[CurrentPlayerAirplanesIndex]);
            }

            return null;
        }

        /// <summary>
        /// Steps forward through the visible list with wraparound: with 3 airplanes, index 2 moves
        /// to 0.
        /// </summary>
        public PlayerAirplaneVO GetNextPlayerAirPlane()
        {
            CurrentPlayerAirplanesIndex += 1;
            if(CurrentPlayerAirplanesIndex > playerAirplanesIds.Count - 1)
            {
                CurrentPlayerAirplanesIndex = 0;
            }

            return GetCurrentPlayerAirplane();
        }

        /// <summary>
        /// Steps backwards with wraparound: index 0 moves to the last airplane.
        /// </summary>
        public PlayerAirplaneVO GetPreviousPlayerAirPlane()
        {
            CurrentPlayerAirplanesIndex -= 1;
            if(CurrentPlayerAirplanesIndex < 0)
            {
                CurrentPlayerAirplanesIndex = playerAirplanesIds.Count - 1;
            }

            return GetCurrentPlayerAirplane();
        }

        /// <summary>
        /// Returns the destinations of the selected airplane, computed once and cached in
        /// airplaneDestinationsModel; OnFlightLand drops this airplane's entry and UnlockCity
        /// clears all entries, so the list is recomputed after a move or a new city.
        /// </summary>
        private IList<FlightVO> GetAvailableTargetCities()
        {
            IList<FlightVO> destinations;
            PlayerAirplaneVO playerAirplane = GetCurrentPlayerAirplane();            
            if(airplaneDestinationsModel.Exists(playerAirplane.Id))
            {
                destinations = airplaneDestinationsModel.Get(playerAirplane.Id).Destinations;
            }
            else
            {
                destinations = new List<FlightVO>();
                foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
                {
                    // Distance uses the flattened normalized coordinates, and a city is reachable
                    // when the airplane's Range is at least that distance. All cities in citiesVOs
                    // are considered whatever their status; StartFlight rejects unusable targets
                    // later.
                    float distance = Vector2.Distance(playerAirplane.CurrentCityInfos.City.FlattenNormalizedCoords, city.Value.City.FlattenNormalizedCoords);
                    bool inRange = playerAirplane.Airplane.Range >= distance;
                    if(city.Value.City != playerAirplane.CurrentCityInfos.City)
                    {
                        if(inRange)
                        {
                            // Flight time is distance times OrbitalTime, truncated: 0.25 x 2000 =
                            // 500 seconds. Passengers are capped by both the airplane capacity and
                            // the current city's passengers.
                            int time = (int)(distance * playerAirplane.Airplane.OrbitalTime);                            
                            int passengers = Mathf.Min(playerAirplane.Airplane.Capacity, (int)playerAirplane.CurrentCityInfos.Passengers);
                            IList<int> reward = ComputeFlightRevenue(passengers, time);
                            // The configured loss is negated, so FlightVO receives a negative
                            // energy change.
                            int energyLoss = (int)-gameConfig.FlightEnergyLoss;
                            int xpGain = gameConfig.FlightXPGain;
                            destinations.Add(new FlightVO(city.Value, time, passengers, reward, energyLoss, xpGain, inRange));
                        }
                    }
                }

                airplaneDestinationsModel.Add(new PlayerAirplaneDestinationsVO(playerAirplane.Id, destinations));
            }

            return destinations;
        }

        /// <summary>
        /// Finds the flight to the given city among the selected airplane's destinations; a city
        /// out of range or unknown gives null and an error message.
        /// </summary>
        public FlightVO GetFlightInfosForCity(string cityId)
        {
            IList<FlightVO> destinations = GetAvailableTargetCities();
            int nbDestinations = destinations.Count;
            for(int i = 0; i < nbDestinations; i++)
            {
                if(destinations[i].TargetCityInfos.Id == cityId)
                {
                    return destinations[i];
                }
            }

            RaiseError("City not in range");
            return null;
        }

        /// <summary>
        /// Revenue is passengers x (PopularityAlter + time x TimeAlter), truncated, at index 1 with
        /// 0 at index 0: 100 passengers, PopularityAlter 2, 500 s and TimeAlter 0.01 give 100 x (2
        /// + 5) = 700.
        /// </summary>
        private IList<int> ComputeFlightRevenue(int passengers, int flightTime)
        {
            int finalRevenue = (int)(passengers * (gameConfig.PopularityAlter + flightTime * gameConfig.TimeAlter));
            IList<int> reward = new List<int>();
            reward.Add(0);
            reward.Add(finalRevenue);
            return reward;
        }

        /// <summary>
        /// Starts the selected airplane's flight after checking, in order, that it is on the
        /// ground, has a pilot and crew, both Available, and targets another city. The current city
        /// must not be NotUseable, the target neither Locked nor NotUseable, and the target needs a
        /// free terminal, counting airplanes already heading there.
        /// </summary>
        public ServiceResult StartFlight(FlightVO flight)
        {
            PlayerAirplaneVO playerAirplane = GetCurrentPlayerAirplane();
            if(!playerAirplane.InFlight)
            {
                if(playerAirplane.Pilot != null && playerAirplane.Crew != null)
                {
                    if(playerAirplane.Pilot.Status == StaffStatus.Available && playerAirplane.Crew.Status == StaffStatus.Available)
                    {
                        if(playerAirplane.CurrentCityInfos.City != flight.TargetCityInfos.City)
                        {
                            CityInfosVO target = GetCityInfos(flight.TargetCityInfos.Id);
                            switch(playerAirplane.CurrentCityInfos.Status)
                            {
                                case CityStatus.NotUseable:
                                    return ServiceResult.CityUnavailable;
                            }

                            switch(target.Status)
                            {
                                case CityStatus.Locked:
                                case CityStatus.NotUseable:
                                    return ServiceResult.CityUnavailable;
                            }

                            if(target.PlayerAirplanes.Count < target.Terminals)
                            {
                                int t = (int)DateTime.GetUTCTimeInSeconds();
                                // The flight starts with the airplane's TotalQuality, MaxQuality
                                // as ceiling, no bonus time and, in FTUE, a minimum remaining
                                // time.
                                playerAirplane.Flight = new PlayerFlightVO(flight.TargetCityInfos,
                                                                           t,
                                                                           t + flight.FlightTime,
                                                                           0, 0, playerAirplane.TotalQuality,
                                                                           MaxQuality,
                                                                           flight.BaseReward,
                                                                           flight.XPGain,
                                                                           flight.Passengers,
                                                                           FTUEEnabled ? gameConfig.FTUEMinRemainingTime : 0,
                                                                           gameConfig.HappinessDecreaseRate);
                                playerAirplane.Pilot.Status = StaffStatus.InUse;
                                playerAirplane.Crew.Status = StaffStatus.InUse;
                                // The airplane joins the target city's list at takeoff, so it
                                // holds a terminal there during the flight; CurrentCityInfos only
                                // changes at landing.
                                playerAirplane.CurrentCityInfos.PlayerAirplanes.Remove(playerAirplane);
                                playerAirplane.Flight.TargetCityInfos.PlayerAirplanes.Add(playerAirplane);
                                // The departure city loses passengers equal to the airplane's
                                // capacity.
                                playerAirplane.CurrentCityInfos.AddPassengers(-playerAirplane.Airplane.Capacity);
                                // The landing task key, PlayerAirplane_ plus the id, is the one
                                // rushes, items and FixedTick update later.
                                timeManager.ScheduleTask("PlayerAirplane_" + playerAirplane.Id, flight.FlightTime, playerAirplane.Id, OnFlightLand);
                                eventsManager.Broacast(EventList.TAKE_OFF, this, new AirplaneEventsManagerArgs(playerAirplane.Id));

                                DoSave();
                                return ServiceResult.Success;
                            }
                            return ServiceResult.NoTerminalAvailable;                     
                        }

                        RaiseError("You cannot go from the current to the same city");
                        return ServiceResult.UnkownError;
                    }

                    RaiseError("Staff not exists or not available");
                    return ServiceResult.UnkownError;
                }

                RaiseError("No Pilot or Crew selected");
                return ServiceResult.UnkownError;
            }

            RaiseError("Airplane already in flight");
            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Rolls 0 to 99 against RushChanceOfSuccess, so 100 always succeeds and 0 never does.
        /// Success adds the whole remaining time to BonusTime, raises quality, reschedules the
        /// landing and advances quest 4 and achievements 4 to 6; failure lowers quality and reports
        /// 0 to those achievements. Pilot and crew lose RushEnergyLoss either way, and an airplane
        /// on the ground is left untouched.
        /// </summary>
        public bool RushPlayerAirplane()
        {
            bool success = false;
            PlayerAirplaneVO airplaneVO = GetCurrentPlayerAirplane();
            if(airplaneVO.InFlight)
            {
                if(UnityEngine.Random.Range(0, 100) < RushChanceOfSuccess)
                {
                    if(FTUEEnabled)
                    {
                        // In FTUE the flight's MinimumTime is cleared before the bonus is applied.
                        airplaneVO.Flight.MinimumTime = 0;
                    }
                    airplaneVO.Flight.BonusTime += airplaneVO.Flight.RemainingTime;
                    airplaneVO.Flight.AddQuality(gameConfig.RushSuccessQlty);

                    timeManager.UpdateScheduledTask("PlayerAirplane_" + airplaneVO.Id, 
                                       airplaneVO.Flight.RemainingTime, 
                                       airplaneVO.Id,
                                       OnFlightLand);

                    UpdateQuest("4", 1, airplaneVO.Flight.TargetCityInfos.Id);

                    PlayerAchievementVO fastEnoughToBeSafeAchievement = GetAchievement("4");
                    PlayerAchievementVO mountainCareAchievement = GetAchievement("5");
                    PlayerAchievementVO seaCareAchievement = GetAchievement("6");
                    // Each achievement receives its current progression plus one; how that is
                    // applied depends on its behaviour in UpdateAchievement.
                    UpdateAchievement("4", fastEnoughToBeSafeAchievement.Progression + 1);
                    UpdateAchievement("5", mountainCareAchievement.Progression + 1);
                    UpdateAchievement("6", seaCareAchievement.Progression + 1);

                    success = true;
                }
                else
                {
                    airplaneVO.Flight.AddQuality(-gameConfig.RushFailQlty);
                    UpdateAchievement("4", 0);
                    UpdateAchievement("5", 0);
                    UpdateAchievement("6", 0);
                }

                airplaneVO.Pilot.AddEnergy(-gameConfig.RushEnergyLoss);
                airplaneVO.Crew.AddEnergy(-gameConfig.RushEnergyLoss);
                DoSave();
            }

            return success;
        }

        /// <summary>
        /// Consumes one item on an airplane target after checking that the item exists, accepts
        /// this target and is in stock. Seats, Food and Medias items raise the matching service's
        /// quality bonus on the selected grounded airplane, Plane items shorten the upgrade of the
        /// airplane in SelectedCraftingAirplaneId, and Flight items act on the selected airplane's
        /// flight.
        /// </summary>
        private void ApplyItemToAirplane(ItemTarget itemTarget, string playerItemId)
        {
            PlayerItemVO playerItemVO = GetPlayerItem(playerItemId);
            if(playerItemVO != null)
            {
                if(playerItemVO.Item.Targets.Contains((int)itemTarget))
                {
                    if(playerItemVO.Quantity > 0)
                    {
                        switch(itemTarget)
                        {
                             case ItemTarget.Seats:
                             case ItemTarget.Food:
                             case ItemTarget.Medias:
                                PlayerAirplaneVO selectedAirplaneForServices = GetCurrentPlayerAirplane();
                                if(!selectedAirplaneForServices.InFlight)
                                {
                                    PlayerServicesVO service = null;
                                    // Picks the service entry whose type matches the item target.
                                    foreach(KeyValuePair<AirplaneServiceType, PlayerServicesVO> signatureService in selectedAirplaneForServices.Services)
                                    {
                                        switch(itemTarget)
                                        {
                                            case ItemTarget.Seats:
                                                if(signatureService.Key == AirplaneServiceType.Seats)
                                                {
                                                    service = signatureService.Value;
                                                }
                                                break;

                                            case ItemTarget.Food:
                                                if(signatureService.Key == AirplaneServiceType.Food)
                                                {
                                                    service = signatureService.Value;
                                                }
                                                break;

                                            case ItemTarget.Medias:
                                                if(signatureService.Key == AirplaneServiceType.Medias)
                                                {
                                                    service = signatureService.Value;
                                                }
                                                break;
                                        }
                                    }

                                    playerItemVO.Quantity -= 1;
                                    // The bonus is drawn between the item's two QualityBracket
                                    // values.
                                    service.QualityBonus += UnityEngine.Random.Range(playerItemVO.Item.QualityBracket[0], playerItemVO.Item.QualityBracket[1]);
                                }
                                else
                                {
                                    RaiseError("Airplane in flight");
                                }
                                break;

                            case ItemTarget.Plane:
                                PlayerAirplaneVO selectedAirplaneForUpgrade = GetPlayerAirplane(SelectedCraftingAirplaneId);
                                if(!selectedAirplaneForUpgrade.InFlight)
                                {
                                    if(selectedAirplaneForUpgrade.UpgradeRemainingTime > 0)
                                    {
                                        // The bonus is capped at the time left, so 300 seconds
                                        // left and a 600 second item use 300; the upgrade task is
                                        // then moved to the new end.
                                        int bonus = Mathf.Min(selectedAirplaneForUpgrade.UpgradeRemainingTime, playerItemVO.Item.TimerBonus);                            
                                        selectedAirplaneForUpgrade.UpgradeBonusTime += bonus;

                                        timeManager.UpdateScheduledTask("AirplaneUpgrade_" + selectedAirplaneForUpgrade.Id, 
                                                           selectedAirplaneForUpgrade.UpgradeRemainingTime, 
                                                           selectedAirplaneForUpgrade.Id,
                                                           OnAirplaneUpgraded);

                                        playerItemVO.Quantity -= 1;
                                    }
                                    else
                                    {
                                        RaiseError("No remaining time");
                                    }
                                }
                                else
                                {
                                    RaiseError("Airplane in flight");
                                }
                                break;

                            case ItemTarget.Flight:
                                PlayerAirplaneVO playerAirplane = GetCurrentPlayerAirplane();
                                if(playerAirplane.InFlight)
                                {
                                    // Items with a two-value QualityBracket add quality while
                                    // below the flight's MaxQuality; other items shorten the
                                    // flight, capped at the time left, like Plane items shorten an
                                    // upgrade.
                                    if(playerItemVO.Item.QualityBracket.Count == 2)
                                    {
                                        if(playerAirplane.Flight.Quality < playerAirplane.Flight.MaxQuality)
                                        {
                                            playerAirplane.Flight.AddQuality(UnityEngine.Random.Range(playerItemVO.Item.QualityBracket[0], playerItemVO.Item.QualityBracket[1]));
                                            playerItemVO.Quantity -= 1;
                                        }
                                        else
                                        {
                                            RaiseError("Max Quality reached");
                                        }
                                    }
                                    else if(playerAirplane.Flight.RemainingTime > 0)
                                    {
                                        int bonus = Mathf.Min(playerAirplane.Flight.RemainingTime, playerItemVO.Item.TimerBonus);      
                                        playerAirplane.Flight.BonusTime += bonus;

                                        timeManager.UpdateScheduledTask("PlayerAirplane_" + playerAirplane.Id, 
                                                                        playerAirplane.Flight.RemainingTime, 
                                                                        playerAirplane.Id,
                                                                        OnFlightLand);
                                        

                                        playerItemVO.Quantity -= 1;
                                    }
                                    else
                                    {
                                        RaiseError("No remaining time");
                                    }

                                    // Quest 8 advances whenever a Flight item is used on a flight,
                                    // whether or not a unit was consumed.
                                    UpdateQuest("8", 1, playerAirplane.Flight.TargetCityInfos.Id);
                                }
                                break;
                        }

                        // A save is scheduled even when a branch above only raised an error.
                        DoSave();
                    }
                    else
                    {
                        RaiseError("Not enough item");
                    }
                }
                else
                {
                    RaiseError("This item can't be applied to the target");
                }
            }
        }

        /// <summary>
        /// Claims the selected airplane's landed flight.
        /// </summary>
        public void ClaimFlightReward()
        {
            PlayerAirplaneVO airplaneVO = GetCurrentPlayerAirplane();
            ClaimFlightReward(airplaneVO);
        }

        /// <summary>
        /// Pays out a flight in claim state: the report's Reward[1] goes to RewardLeaderboard,
        /// which can level the player up, and the report's Profit goes to resources. Staff receive
        /// the flight's XP and become Available, quests and achievements advance, and Flight is
        /// cleared at the end.
        /// </summary>
        private void ClaimFlightReward(PlayerAirplaneVO playerAirplane)
        {
            if(playerAirplane.InClaimState)
            {
                RewardLeaderboard += playerAirplane.Flight.Report.Reward[1];
                AddResources(playerAirplane.Flight.Report.Profit, "CLAIM_REWARD");
                
                if(playerAirplane.Flight.Report.Profit.Count > 1)
                {
                    // Quest 3 receives the profit at index 1.
                    UpdateQuest("3", playerAirplane.Flight.Report.Profit[1], playerAirplane.CurrentCityInfos.Id);
                }

                if(playerAirplane.Flight.Report.LootedPart != null)
                {
                    AddPart(playerAirplane.Flight.Report.LootedPart);
                }

				playerAirplane.Pilot.AddXP(playerAirplane.Flight.XPGain);
                playerAirplane.Crew.AddXP(playerAirplane.Flight.XPGain);                

                playerAirplane.Pilot.Status = StaffStatus.Available;
                playerAirplane.Crew.Status = StaffStatus.Available;

                // Quests use CurrentCityInfos, which OnFlightLand set to the target. Quest 1
                // receives the number of airplanes at the target city, and quests 6 and 7 receive
                // airplane and staff ids parsed as integers, so those ids must be numeric strings.
                UpdateQuest("1", playerAirplane.Flight.TargetCityInfos.PlayerAirplanes.Count, playerAirplane.CurrentCityInfos.Id);
                UpdateQuest("2", 1, playerAirplane.CurrentCityInfos.Id);
                UpdateQuest("5", (int)(playerAirplane.Flight.QualityPercent * gameConfig.QLTYStarsMax), playerAirplane.CurrentCityInfos.Id);
                UpdateQuest("6", int.Parse(playerAirplane.Airplane.Id), playerAirplane.CurrentCityInfos.Id);
                UpdateQuest("7", int.Parse(playerAirplane.Pilot.Id), playerAirplane.CurrentCityInfos.Id);
                UpdateQuest("7", int.Parse(playerAirplane.Crew.Id), playerAirplane.CurrentCityInfos.Id);

                UpdateAchievement("11", 1);
                UpdateAchievement("12", 1);
                UpdateAchievement("13", 1);

                playerAirplane.Flight = null;

                DoSave();
            }
        }

        /// <summary>
        /// Puts an Available staff member on the selected grounded airplane as pilot or crew,
        /// replacing any previous assignment. The staff status does not change here; StartFlight
        /// marks both InUse.
        /// </summary>
        public ServiceResult AssignStaffToAirplane(StaffType staffType, string staffId)
        {
            PlayerAirplaneVO airplaneVO = GetCurrentPlayerAirplane();
            if(!airplaneVO.InFlight)
            {
                PlayerStaffInfosVO staffInfosVO = GetPlayerStaffInfos(staffId);
                if(staffInfosVO != null)
                {
                    if(staffInfosVO.Status == StaffStatus.Available)
                    {
                        switch(staffType)
                        {
                             case StaffType.Pilot:
                                airplaneVO.Pilot = staffInfosVO;
                                break;
                            
                            case StaffType.Crew:
                                airplaneVO.Crew = staffInfosVO;
                                break;
                        }

                        DoSave();
                        return ServiceResult.Success;
                    }

                    RaiseError("Staff already used");
                    return ServiceResult.UnkownError;
                }

                RaiseError("Staff not unlocked");
                return ServiceResult.UnkownError;
            }

            RaiseError("Airplane is currently in flight");
            return ServiceResult.UnkownError;
        }
        #endregion

        #region PARTS
        public IList<PlayerPartVO> GetPlayerParts()
        {
            return new List<PlayerPartVO>(partsVOs.Values);
        }

        /// <summary>
        /// Draws uniformly from the whole part catalog.
        /// </summary>
        public PartVO GetRandomPart()
        {
            IList<PartVO> parts = partModel.Get();
            int randomIndex = UnityEngine.Random.Range(0, parts.Count);
            return parts[randomIndex];
        }

        /// <summary>
        /// Charges GachaSCPrice first; the part is only added when the payment succeeds.
        /// </summary>
        public ServiceResult AddRandomPart()
        {
            if(BuyWithResources(gameConfig.GachaSCPrice, "GACHA_PART"))
            {
                PartVO newPart = GetRandomPart();
                logger.Debug(this + " AddRandomPart:" + newPart.Id);
                AddPart(newPart);
                DoSave();
                return ServiceResult.Success;
            }

            return ServiceResult.NotEnoughCurrency;
        }

        /// <summary>
        /// After paying GachaHCPrice, draws four parts with replacement from the parts needed by
        /// craftable airplanes the current level unlocks, each part listed once in the pool.
        /// </summary>
        public ServiceResult AddFourParts()
        {
            if(BuyWithResources(gameConfig.GachaHCPrice, "GACHA_PART"))
            {
                IList<PartVO> partsToAdd = new List<PartVO>();
                IList<CraftableAirplaneVO> craftables = GetCraftableAirplanes();
                int nb = craftables.Count;
                for(int i = 0; i < nb; i++)
                {
                    if(Level >= craftables[i].Airplane.UnlockAfterLevel)
                    {
                        IDictionary<string, int> requiredParts = craftables[i].Airplane.RequiredPartsDictionary;
                        foreach(KeyValuePair<string, int> requiredPart in requiredParts)
                        {
                            // Indexes partsVOs directly, which works because LoadParts created an
                            // entry for every catalog part.
                            if(!partsToAdd.Contains(partsVOs[requiredPart.Key].Part))
                            {
                                partsToAdd.Add(partsVOs[requiredPart.Key].Part);
                            }
                        }
                    }
                }

                for(int i = 0; i < 4; i++)
                {
                    int randomIndex = UnityEngine.Random.Range(0, partsToAdd.Count);
                    PartVO newPart = partsToAdd[randomIndex];
                    logger.Debug(this + " AddRandomPart:" + newPart.Id);
                    AddPart(newPart);
                }

                DoSave();

                return ServiceResult.Success;
            }

            return ServiceResult.NotEnoughCurrency;
        }

        /// <summary>
        /// Adds one unit, creating the entry for a part not yet known.
        /// </summary>
        private void AddPart(PartVO part)
        {
            if(partsVOs.ContainsKey(part.Id))
            {
                partsVOs[part.Id].Quantity += 1;
            }
            else
            {
                partsVOs.Add(part.Id, new PlayerPartVO(part, 1));
            }
        }

        /// <summary>
        /// Starts crafting an airplane: the hangar needs free capacity, the level must reach
        /// UnlockAfterLevel and every required part must be in stock. Parts are checked before
        /// payment but only deducted once BuyWithResources succeeds. The new airplane starts at
        /// level 0 with a craft timer of CRAFTTIMElvl[0] seconds and takes a hangar slot right
        /// away.
        /// </summary>
        public ServiceResult CraftAirplane(string airplaneId)
        {
            PlayerFacilityInfosVO hangar = GetPlayerFacilityInfos(FacilityType.Hangar);
            if(hangar.Occupation < hangar.Capacity)
            {
                AirplaneVO airplaneVO = airplaneModel.Get(airplaneId);
                if(Level >= airplaneVO.UnlockAfterLevel)
                {
                    IDictionary<string, int> requiredParts = airplaneVO.RequiredPartsDictionary;
                    IDictionary<string, int> usedParts = new Dictionary<string, int>();
                    foreach(KeyValuePair<string, int> requiredPart in requiredParts)
                    {
                        if(partsVOs.ContainsKey(requiredPart.Key) && partsVOs[requiredPart.Key].Quantity >= requiredPart.Value)
                        {
                            usedParts.Add(requiredPart.Key, requiredPart.Value);
                        }
                        else
                        {
                            RaiseError("One part is missing");
                            return ServiceResult.PartNotAvailable;
                        }
                    }

                    IList<int> cost;
                    // In FTUE airplane "2" costs nothing.
                    if(FTUEEnabled && airplaneVO.Id == "2")
                    {
                        cost = new List<int>();
                        cost.Add(0);
                        cost.Add(0);                       
                        cost[0] = 0;
                        cost[1] = 0;
                    }
                    else
                    {
                        cost = airplaneVO.Cost;
                    }

                    if(BuyWithResources(cost, "CRAFT_AIRPLANE"))
                    {
                        foreach(KeyValuePair<string, int> usedPart in usedParts)
                        {
                            partsVOs[usedPart.Key].Quantity -= usedPart.Value;
                        }

                        IDictionary<AirplaneServiceType, PlayerServicesVO> signatureServices = new Dictionary<AirplaneServiceType, PlayerServicesVO>();
                        signatureServices.Add(AirplaneServiceType.Seats, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Seats)[0], 0));
                        signatureServices.Add(AirplaneServiceType.Food, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Food)[0], 0));
                        signatureServices.Add(AirplaneServiceType.Medias, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Medias)[0], 0));

                        int now = (int)DateTime.GetUTCTimeInSeconds();
                        int time = airplaneVO.CRAFTTIMElvl[0];
                        // The id is passed as null and the created object's Id is what the
                        // dictionary and the timer key use. The airplane is placed at the default
                        // city but joins neither that city's list nor the visible list until
                        // ClaimAirplane or OnAirplaneUpgraded.
                        PlayerAirplaneVO playerAirplaneVO = new PlayerAirplaneVO(null,
                                                                                 airplaneVO,
                                                                                 null,
                                                                                 0, 
                                                                                 now,
                                                                                 now + time,
                                                                                 0,
                                                                                 null, 
                                                                                 null, 
                                                                                 GetCityInfos(DefaultCity.Id),
                                                                                 null,
                                                                                 gameConfig.ServiceCostAlter,
                                                                                 signatureServices);

                        airplaneVOs.Add(playerAirplaneVO.Id, playerAirplaneVO);
                        timeManager.ScheduleTask("AirplaneUpgrade_" + playerAirplaneVO.Id, time, playerAirplaneVO.Id, OnAirplaneUpgraded);

                        hangar.Occupation += 1;
                        DoSave();
                        return ServiceResult.Success;
                    }

                    return ServiceResult.NotEnoughCurrency;
                }

                return ServiceResult.NotRequiredLevel; 
            }

            RaiseError("Not enough capacity");
            return ServiceResult.NotEnoughFacilityCapacity;
        }

        /// <summary>
        /// Runs when an airplane upgrade timer ends, and only while upgrade times are still set. An
        /// airplane above level 0 gains a level up to MaxLevel, loses its upgrade times and becomes
        /// visible at the default city. A level 0 airplane from CraftAirplane keeps its times so
        /// ClaimAirplane can finish it; both cases broadcast AIRPLANE_LEVEL_UP.
        /// </summary>
        private void OnAirplaneUpgraded(object data)
        {
            string id = data as string;
            PlayerAirplaneVO playerAirplaneVO = GetPlayerAirplane(id);
            if(playerAirplaneVO.UpgradeStartTime > 0 && playerAirplaneVO.UpgradeEndTime > 0)
            {
                if(playerAirplaneVO.Level > 0)
                {
                    if(playerAirplaneVO.Level < playerAirplaneVO.MaxLevel)
                    {
                        playerAirplaneVO.Level += 1;
                    }
                    playerAirplaneVO.UpgradeStartTime = 0;
                    playerAirplaneVO.UpgradeEndTime = 0;
					playerAirplaneVO.UpgradeBonusTime = 0;

                    playerAirplanesIds.Add(playerAirplaneVO.Id);
                    GetCityInfos(DefaultCity.Id).PlayerAirplanes.Add(playerAirplaneVO);
                }

                eventsManager.Broacast(EventList.AIRPLANE_LEVEL_UP, this, new AirplaneEventsManagerArgs(id));

                DoSave();
            }
        }

        /// <summary>
        /// Finishes a crafted airplane: level 0 with upgrade times set goes to level 1, clears its
        /// times and becomes visible at the default city. Any other airplane is ignored, so a
        /// second claim does nothing.
        /// </summary>
        public void ClaimAirplane(PlayerAirplaneVO playerAirplane)
        {
            if(playerAirplane.Level == 0 && playerAirplane.UpgradeStartTime > 0 && playerAirplane.UpgradeEndTime > 0)
            {
                if(playerAirplane.Level < playerAirplane.MaxLevel)
                {
                    playerAirplane.Level += 1;
                }
                playerAirplane.UpgradeStartTime = 0;
                playerAirplane.UpgradeEndTime = 0;
                playerAirplane.UpgradeBonusTime = 0;

                playerAirplanesIds.Add(playerAirplane.Id);
                GetCityInfos(DefaultCity.Id).PlayerAirplanes.Add(playerAirplane);

                DoSave();
            }
        }

        /// <summary>
        /// Gives an airplane outright at level 1, visible at the default city, with the first
        /// catalog service of each type and no staff.
        /// </summary>
        public PlayerAirplaneVO AddAirplane(AirplaneVO airplane)
        {
            IDictionary<AirplaneServiceType, PlayerServicesVO> signatureServices = new Dictionary<AirplaneServiceType, PlayerServicesVO>();
            signatureServices.Add(AirplaneServiceType.Seats, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Seats)[0], 0));
            signatureServices.Add(AirplaneServiceType.Food, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Food)[0], 0));
            signatureServices.Add(AirplaneServiceType.Medias, new PlayerServicesVO(serviceModel.GetByType(AirplaneServiceType.Medias)[0], 0));
            PlayerAirplaneVO playerAirplaneVO = new PlayerAirplaneVO(null,
                                             airplane,
                                             null,
                                             1,
                                             0,
                                             0,
                                             0,
                                             null,
                                             null,
                                             GetCityInfos(DefaultCity.Id),
                                             null,
                                             gameConfig.ServiceCostAlter,
                                             signatureServices);

            airplaneVOs.Add(playerAirplaneVO.Id, playerAirplaneVO);
            playerAirplanesIds.Add(playerAirplaneVO.Id);
            GetCityInfos(DefaultCity.Id).PlayerAirplanes.Add(playerAirplaneVO);

            DoSave();

            return playerAirplaneVO;
        }

        /// <summary>
        /// Breaks an airplane up into its salvaged parts. Nothing can be dismantled while at most
        /// one airplane is visible, nor an airplane in flight, awaiting a claim or upgrading. Pilot
        /// and crew become Available, the airplane leaves all lists, the selection index is pulled
        /// back inside the list and the hangar frees a slot.
        /// </summary>
        public ServiceResult DismantleAirplane(string playerAirplaneId)
        {
            if(playerAirplanesIds.Count > 1)
            {
                PlayerAirplaneVO playerAirplane = GetPlayerAirplane(playerAirplaneId);
                if(!playerAirplane.InFlight && !playerAirplane.InClaimState)
                {
                    if(playerAirplane.UpgradeRemainingTime == 0)
                    {
                        AirplaneVO airplane = airplaneModel.Get(playerAirplane.Airplane.Id);
                        IDictionary<string, int> recoverableParts = airplane.SalvagedPartsDictionary;
                        foreach(KeyValuePair<string, int> recoverablePart in recoverableParts)
                        {
                            if(partsVOs.ContainsKey(recoverablePart.Key))
                            {
                                partsVOs[recoverablePart.Key].Quantity += recoverablePart.Value;
                            }
                            else
                            {
                                partsVOs.Add(recoverablePart.Key, 
                                            new PlayerPartVO(partModel.Get(recoverablePart.Key),
                                                             recoverablePart.Value));
                            }
                        }

                        if(playerAirplane.Pilot != null)
                        {
                            playerAirplane.Pilot.Status = StaffStatus.Available;
                        }

                        if(playerAirplane.Crew != null)
                        {
                            playerAirplane.Crew.Status = StaffStatus.Available;
                        }

                        airplaneVOs.Remove(playerAirplane.Id);
                        playerAirplanesIds.Remove(playerAirplane.Id);
                        playerAirplane.CurrentCityInfos.PlayerAirplanes.Remove(playerAirplane);

                        // An index now past the end moves to the new last entry: index 2 with 2
                        // airplanes left becomes 1.
                        if(CurrentPlayerAirplanesIndex > playerAirplanesIds.Count - 1)
                        {
                            CurrentPlayerAirplanesIndex = playerAirplanesIds.Count - 1;
                        }

                        PlayerFacilityInfosVO hangar = GetPlayerFacilityInfos(FacilityType.Hangar);
                        hangar.Occupation -= 1;
                        
                        DoSave();
                        return ServiceResult.Success;
                    }

                    RaiseError("Airplane in upgrade");
                    return ServiceResult.UnkownError;
                }

                RaiseError("Airplane in flight or in claim state");
                return ServiceResult.UnkownError;
            }

            RaiseError("Last Airplane");
            return ServiceResult.LastAirplane;
        }

        /// <summary>
        /// Called when a flight timer ends. It moves the airplane to its target city and builds the
        /// flight report: reward scaled by stars, profit after costs, the staff outcome and a
        /// looted part. Rewards are only paid later by ClaimFlightReward, and the cached
        /// destinations for this airplane are dropped since it has moved.
        /// </summary>
        private void OnFlightLand(object data)
        {
            string id = data as string;
            PlayerAirplaneVO playerAirplane = GetPlayerAirplane(id);
            if(playerAirplane != null && playerAirplane.Flight != null)
            {
                playerAirplane.CurrentCityInfos = playerAirplane.Flight.TargetCityInfos;

                IList<int> rawReward = new List<int>(playerAirplane.Flight.BaseReward);
                // The star count indexes gameConfig.StarAlter and scales only the reward at index
                // 1: quality 0.8 with QLTYStarsMax 5 gives star 4 and StarAlter[4] as multiplier.
                int percent = (int)(playerAirplane.Flight.QualityPercent * gameConfig.QLTYStarsMax);
                rawReward[1] = (int)(rawReward[1] * gameConfig.StarAlter[percent]);
                IList<int> cost = playerAirplane.TotalCost;
                // Profit is reward minus cost per index, never negative: a reward of 700 against a
                // cost of 200 leaves 500.
                IList<int> profit = new List<int>();
                int nb = rawReward.Count;
				for(int i = 0; i < nb; i++)
				{
					profit.Add(Mathf.Max(0, rawReward[i] - cost[i]));
				}

				// The reports preview the XP percentage and the level gain the flight's XP would
				// give; the XP itself is only added at claim time.
				StaffReportVO pilotReport = new StaffReportVO(playerAirplane.Pilot.Energy,
                                                              playerAirplane.Pilot.ComputeXPPercent(playerAirplane.Flight.XPGain),
                                                              playerAirplane.Pilot.ComputeLevel(playerAirplane.Flight.XPGain) - playerAirplane.Pilot.Level);
                StaffReportVO crewReport = new StaffReportVO(playerAirplane.Crew.Energy,
                                                              playerAirplane.Crew.ComputeXPPercent(playerAirplane.Flight.XPGain),
                                                              playerAirplane.Crew.ComputeLevel(playerAirplane.Flight.XPGain) - playerAirplane.Crew.Level);
                PartVO lootedPart = null;
                if(FTUEEnabled)
                {
                    lootedPart = partModel.Get(gameConfig.FTUEPartId);
                }
                else
                {
                    // Walks the target city's parts in order, adding each part's category chance
                    // from gameConfig.PartChance, and loots the first part whose running total
                    // exceeds a roll of 0 to 99. With chances 30 and 10, a roll of 25 gives the
                    // first part, 35 the second and 50 nothing.
                    int random = UnityEngine.Random.Range(0, 100);
                    int totalChance = 0;
                    int nbCityPartIds = playerAirplane.Flight.TargetCityInfos.City.PartsId.Count;
                    for(int i = 0; i < nbCityPartIds; i++)
                    {
                        PartVO part = partModel.Get(playerAirplane.Flight.TargetCityInfos.City.PartsId[i]);
                        totalChance += gameConfig.PartChance[part.Category - 1];
                        if(random < totalChance)
                        {
                            lootedPart = part;
                            break;
                        }
                    }
                }
                
                playerAirplane.Flight.Report = new FlightReportVO(pilotReport,
                                                                  crewReport,
                                                                  cost,
                                                                  profit,
                                                                  lootedPart,
                                                                  rawReward);
                
                DoSave();

                airplaneDestinationsModel.Remove(id);
                
                eventsManager.Broacast(EventList.FLIGHT_LAND, this, new AirplaneEventsManagerArgs(id));
            }
        }

        /// <summary>
        /// Moves the selection to the shown airplane; an id not in the visible list leaves it
        /// unchanged.
        /// </summary>
        private void OnShowAirplane(object obj, EventsManagerArgs eventArgs)
        {
            string id = ((ShowAirplaneEventArgs)eventArgs).AirplaneId;
            if(playerAirplanesIds[CurrentPlayerAirplanesIndex] != id)
            {
                int nbAirplanes = playerAirplanesIds.Count;
                for(int i = 0; i < nbAirplanes; i++)
                {
                    if(playerAirplanesIds[i] == id)
                    {
                        CurrentPlayerAirplanesIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames the selected airplane; Save stores a null name as an empty string.
        /// </summary>
        public void RenameAirplane(string name)
        {
            PlayerAirplaneVO airplaneVO = GetCurrentPlayerAirplane();
            airplaneVO.CustomName = name;

            DoSave();
        }
        #endregion
       
        #region CALENDAR
        /// <summary>
        /// Days left in the active calendar, counting the current one: day 3 of 7 gives 5.
        /// </summary>
        public int CalendarRemaingDays
        {
            get
            {
                int maxDay = calendarModel.ComputeMaxDay(playerCalendarVO.Id);
                return maxDay - playerCalendarVO.CurrentDay + 1;
            }
        }

        /// <summary>
        /// Seconds until the next calendar claim, using the server time held by saveGame rather
        /// than the local clock: 24 hours after LastCalendarClaimTime, never below 0. Before Load
        /// it reports a full day.
        /// </summary>
        public int NextRewardRemaingTime
        {
            get
            {
                if(saveGame != null)
                {
                    double serverUTCTime = saveGame.ServerUTCTime;
                    return playerCalendarVO == null ? 0 : (int)Math.Max(0, playerCalendarVO.LastCalendarClaimTime + TWENTY_FOUR_HOURS - serverUTCTime);
                }
                return TWENTY_FOUR_HOURS;
            }
        }

        /// <summary>
        /// The calendar shows only outside FTUE, once a server time is known, at
        /// NEEDED_PLAYER_LEVEL or above and after the claim cooldown has passed.
        /// </summary>
        public bool IsCalendarDisplayable
        {
            get
            {
                return !FTUEEnabled && saveGame.ServerUTCTime > 0 && Level >= NEEDED_PLAYER_LEVEL && NextRewardRemaingTime <= 0;   
            }
        }

        public PlayerCalendarVO GetCalendar()
        {
            return playerCalendarVO;
        }

        /// <summary>
        /// Moves to the next day; after the last day the run counts as one more occurrence of this
        /// calendar and ChangeCalendar picks the calendar that follows.
        /// </summary>
        private void MoveDay()
        {
            int maxDay = calendarModel.ComputeMaxDay(playerCalendarVO.Id);
            playerCalendarVO.CurrentDay++;
            if(playerCalendarVO.CurrentDay > maxDay)
            {
                if(calendarOccurences.ContainsKey(playerCalendarVO.Id))
                {
                    ++calendarOccurences[playerCalendarVO.Id];
                }
                else
                {
                    calendarOccurences.Add(playerCalendarVO.Id, 1);
                }
                ChangeCalendar(playerCalendarVO.Id);
            }
        }

        /// <summary>
        /// Restarts the same calendar while it has runs left, otherwise follows NextCalendarId,
        /// walking further down that chain whenever the next calendar cannot start.
        /// </summary>
        private void ChangeCalendar(string calendarId)
        {
            CalendarVO calendarVO = calendarModel.Get(calendarId);
            if(calendarOccurences[calendarId] < calendarVO.Occurrence)
            {
                StartCalendar(calendarId);
            }
            else
            {
                string nextCalendarId = calendarVO.NextCalendarId;
                if(!StartCalendar(nextCalendarId))
                {
                    ChangeCalendar(nextCalendarId);
                }                
            }
        }

        /// <summary>
        /// Starts a calendar at day 1 when it exists and either has an Occurrence of 0 or less, has
        /// never run, or has run fewer times than Occurrence; returns whether it started.
        /// </summary>
        private bool StartCalendar(string calendarId)
        {
            if(calendarModel.Exists(calendarId))
            {
                CalendarVO calendarVO = calendarModel.Get(calendarId);
                if(calendarVO.Occurrence <= 0 ||
                   (!calendarOccurences.ContainsKey(calendarId) && calendarVO.Occurrence > 0) || 
                   calendarOccurences[calendarId] < calendarVO.Occurrence)
                {         
                    playerCalendarVO.CalendarVO = calendarVO;
                    playerCalendarVO.CurrentDay = 1;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Grants the current day's reward and advances the calendar. It throws when no server time
        /// is known, the cooldown is still running, or the reward id is absent from its catalog.
        /// The claim time is taken from the server time.
        /// </summary>
        public CalendarContentVO ClaimNextCalendarDay()
        {
            if(saveGame.ServerUTCTime > 0 && NextRewardRemaingTime <= 0)
            {
                CalendarContentVO calendarDay = calendarModel.GetCalendarDay(playerCalendarVO.Id, playerCalendarVO.CurrentDay);
                switch(calendarDay.RewardType)
                {
                    case RewardType.SoftCurrency:
                        // Each reward is added at its resource position: soft currency at index 1
                        // with 0 before it, hard currency at index 0.
                        List<int> resources = new List<int>();
                        resources.Add(0);
                        resources.Add(calendarDay.RewardAmount);
                        AddResources(resources, "CALENDAR_REWARD");
                        break;

                    case RewardType.HardCurrency:
                        resources = new List<int>();
                        resources.Add(calendarDay.RewardAmount);
                        AddResources(resources, "CALENDAR_REWARD");
                        break;

                    case RewardType.Item:
                        if(itemModel.Exists(calendarDay.RewardId.ToString()))
                        {
                            AddItem(itemModel.Get(calendarDay.RewardId.ToString()));
                        }
                        else
                        {
                            throw new Exception("Unable to find the item id " + calendarDay.RewardId.ToString());
                        }
                        break;

                    case RewardType.Part:
                        if(partModel.Exists(calendarDay.RewardId.ToString()))
                        {
                            AddPart(partModel.Get(calendarDay.RewardId.ToString()));
                        }
                        else
                        {
                            throw new Exception("Unable to find the part id " + calendarDay.RewardId.ToString());
                        }
                        break;

                    case RewardType.Airplane:
                        if(airplaneModel.Exists(calendarDay.RewardId.ToString()))
                        {
                            PlayerAirplaneVO airplaneVO = AddAirplane(airplaneModel.Get(calendarDay.RewardId.ToString()));
                            // Showing the airplane also moves the selection to it through
                            // OnShowAirplane.
                            eventsManager.Broacast(EventList.SHOW_AIRPLANE, this, new ShowAirplaneEventArgs(airplaneVO.Id, false));
                            eventsManager.Broacast(EventList.AIRPLANE_CLAIMED, this);
                        }
                        else
                        {
                            throw new Exception("Unable to find the airplane id " + calendarDay.RewardId.ToString());
                        }
                        break;
                }

                MoveDay();
                playerCalendarVO.LastCalendarClaimTime = saveGame.ServerUTCTime;
                DoSave();

                return calendarDay;
            }

            throw new Exception("Reward already claimed today");
        }
        #endregion

        #region CITIES
        /// <summary>
        /// City targeted by UnlockCity, UpgradeCity and city items.
        /// </summary>
        public string SelectedCityId
        {
            get;
            set;
        }

        public IList<CityInfosVO> GetCitiesInfos()
        {
            return new List<CityInfosVO>(citiesVOs.Values);
        }

        public CityInfosVO GetCityInfos(string cityId)
        {
            return citiesVOs.ContainsKey(cityId) ? citiesVOs[cityId] : null;
        }

        /// <summary>
        /// Cities whose catalog DemandQuest equals the given value; ComputeQuestValue picks quest
        /// cities from this list.
        /// </summary>
        public IList<CityInfosVO> GetCityInfosByDemandQuest(int demandQuest)
        {
            IList<CityInfosVO> citiesInfos = new List<CityInfosVO>();
            foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
            {
                if(city.Value.City.DemandQuest == demandQuest)
                {
                    citiesInfos.Add(city.Value);
                }
            }

            return citiesInfos;
        }

        /// <summary>
        /// Events of the given type that no city currently carries, so one event is not put on two
        /// cities at once.
        /// </summary>
        private IList<EventVO> GetAvailableCityEvents(EventType type)
        {
            IList<EventVO> events = eventModel.Get();
            foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
            {
                if(city.Value.Event != null)
                {
                    events.Remove(city.Value.Event);
                }
            }

            int nb = events.Count;
            for(int i = nb - 1; i >= 0; i--)
            {
                if(events[i].Type != type)
                {
                    events.RemoveAt(i);
                }
            }

            return events;
        }

        /// <summary>
        /// Unlocks the selected city for COSTlvl[0] at index 1 when the map has capacity and the
        /// city is still Locked. Achievement 14 then receives the number of distinct regions among
        /// unlocked cities, and all cached destinations are cleared so the new city can be reached.
        /// </summary>
        public ServiceResult UnlockCity()
        {
            CityVO city = cityModel.Get(SelectedCityId);
            if(city != null)
            {
                PlayerFacilityInfosVO map = GetPlayerFacilityInfos(FacilityType.Map);
                if(map.Capacity > map.Occupation)
                {
                    CityInfosVO cityInfo = GetCityInfos(SelectedCityId);
                    if(cityInfo.Status != CityStatus.Locked)
                    {
                        RaiseError("City already unlocked");
                        return ServiceResult.UnkownError;
                    }

                    IList<int> cost = new List<int>();
                    cost.Add(0);
                    cost.Add(city.COSTlvl[0]);
                    if(BuyWithResources(cost, "UNLOCK_CITY"))
                    {
                        cityInfo.Status = CityStatus.Useable;
                        map.Occupation += 1;

                        IList<int> regions = new List<int>();
                        foreach(KeyValuePair<string, CityInfosVO> c in citiesVOs)
                        {
                            if(c.Value.Status != CityStatus.Locked &&
                               !regions.Contains(c.Value.City.Region))
                            {
                                regions.Add(c.Value.City.Region);
                            }
                        }

                        UpdateAchievement("14", regions.Count);

                        DoSave();
                        airplaneDestinationsModel.Clear();
                        return ServiceResult.Success;
                    }

                    return ServiceResult.NotEnoughCurrency;
                }
                return ServiceResult.NotEnoughFacilityCapacity;
            }

            RaiseError("Unknown city id");
            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Starts the next level of the selected city. An idle city has an UpgradeEndTime of 0,
        /// below the current time, so only a running upgrade blocks it. Cost and duration are read
        /// at the current level's index: a level 1 city pays COSTlvl[1] and waits TIMElvl[1]
        /// seconds.
        /// </summary>
        public ServiceResult UpgradeCity()
        {
            CityInfosVO cityInfo = GetCityInfos(SelectedCityId);
            if(cityInfo != null)
            {
                if(cityInfo.Level < cityInfo.MaxLevel)
                {
                    int timer = (int)DateTime.GetUTCTimeInSeconds();
                    if(cityInfo.UpgradeEndTime < timer)
                    {
                        List<int> cost = new List<int>();
                        cost.Add(0);

                        cost.Add(cityInfo.City.COSTlvl[cityInfo.Level]);
                        if(BuyWithResources(cost, "UPGRADE_CITY"))
                        {
                            int time = cityInfo.City.TIMElvl[cityInfo.Level];                        
                            cityInfo.UpgradeStartTime = timer;
                            cityInfo.UpgradeEndTime = timer + time;
                            timeManager.ScheduleTask("City_" + SelectedCityId, time, SelectedCityId, OnCityUpgraded);

                            DoSave();
                            return ServiceResult.Success;
                        }

                        return ServiceResult.NotEnoughCurrency;
                    }

                    RaiseError("City already in upgrade");
                    return ServiceResult.UnkownError;
                }

                RaiseError("Max Level reached");
                return ServiceResult.UnkownError;
            }

            RaiseError("Unknown city id");
            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Finishes a city upgrade, capping at MaxLevel; the time check skips calls for a city that
        /// is no longer upgrading.
        /// </summary>
        private void OnCityUpgraded(object data)
        {
            string id = data as string;
            CityInfosVO cityInfo = GetCityInfos(id);
            if(cityInfo.UpgradeStartTime > 0 && cityInfo.UpgradeEndTime > 0)
            {
                if(cityInfo.Level < cityInfo.MaxLevel)
                {
                    cityInfo.Level += 1;
                }
                cityInfo.UpgradeStartTime = 0;
                cityInfo.UpgradeEndTime = 0;
                cityInfo.UpgradeBonusTime = 0;
                eventsManager.Broacast(EventList.CITY_LEVEL_UP, this, new CityEventsManagerArgs(id));
                DoSave();
            }
        }

        /// <summary>
        /// Ends the closure of a NotUseable city with event times set, clears its event and
        /// schedules the next random closure check.
        /// </summary>
        private void OnCityClosureEnded(object data)
        {
            string id = data as string;
            CityInfosVO cityInfo = GetCityInfos(id);
            switch(cityInfo.Status)
            {
                case CityStatus.NotUseable:
                    if(cityInfo.EventStartTime > 0 && cityInfo.EventEndTime > 0)
                    {
                        cityInfo.ResetEvent(true);

                        int delay = UnityEngine.Random.Range(gameConfig.CityClosureTimeMin, gameConfig.CityClosureTimeMax);
                        timeManager.ScheduleTask("ComputeCityClosure", delay, null, OnGenerateNewClosure);

                        DoSave();
                    }
                    break;
            }
        }

        /// <summary>
        /// Each run closes cities and schedules the next run after a random delay, so closures keep
        /// recurring.
        /// </summary>
        private void OnGenerateNewClosure(object data)
        {
            ComputeRandomClosures();

            int delay = UnityEngine.Random.Range(gameConfig.CityClosureTimeMin, gameConfig.CityClosureTimeMax);
            timeManager.ScheduleTask("ComputeCityClosure", delay, null, OnGenerateNewClosure);
            DoSave();
        }

        /// <summary>
        /// Uses an item on the selected city: Popularity items add passengers while the city is
        /// below its maximum, and Airport items shorten a running upgrade by at most the time left,
        /// so 600 seconds of bonus against 200 left uses 200.
        /// </summary>
        private void ApplyItemToCity(ItemTarget itemTarget, string playerItemId)
        {
            CityInfosVO cityInfo = GetCityInfos(SelectedCityId);
            if(cityInfo != null)
            {
                PlayerItemVO playerItemVO = GetPlayerItem(playerItemId);
                if(playerItemVO != null)
                {
                    if(playerItemVO.Item.Targets.Contains((int)itemTarget))
                    {
                        if(playerItemVO.Quantity > 0)
                        {
                            switch(itemTarget)
                            {
                                case ItemTarget.Popularity:
                                    
                                    if(playerItemVO.Item.PopularityBonus > 0)
                                    {
                                        if(cityInfo.Passengers < cityInfo.MaxPassengers)
                                        {
                                            cityInfo.AddPassengers(playerItemVO.Item.PopularityBonus);
                                            playerItemVO.Quantity -= 1;
                                        }
                                        else
                                        {
                                            RaiseError("Max Popularity reached");
                                        }                                        
                                    }
                                    else
                                    {
                                        RaiseError("Item not managed");
                                    }
                                    break;

                                case ItemTarget.Airport:

                                    if(playerItemVO.Item.TimerBonus > 0)
                                    {
                                        if(cityInfo.UpgradeRemainingTime > 0)
                                        {
                                            int bonus = Mathf.Min(cityInfo.UpgradeRemainingTime, playerItemVO.Item.TimerBonus);                            
                                            cityInfo.UpgradeBonusTime += bonus;
                                            timeManager.UpdateScheduledTask("City_" + SelectedCityId, 
                                                                       cityInfo.UpgradeRemainingTime, 
                                                                       SelectedCityId, 
                                                                       OnCityUpgraded);
                                            playerItemVO.Quantity -= 1;
                                        }
                                        else
                                        {
                                            RaiseError("No remaining time");
                                        }
                                    }
                                    else
                                    {
                                        RaiseError("Item not managed");
                                    }
                                    break;
                            }

                            DoSave();
                        }
                        else
                        {
                            RaiseError("Not enough item");
                        }
                    }
                    else
                    {
                        RaiseError("This item can't be applied to the city");
                    }
                }
            }
            else
            {
                RaiseError("Unknown city id");
            }
        }
        #endregion

        #region FACILITIES
        /// <summary>
        /// Indexes the dictionary directly, so it throws KeyNotFoundException before Load has
        /// filled it.
        /// </summary>
        public PlayerFacilityInfosVO GetPlayerFacilityInfos(FacilityType facilityType)
        {
            return facilitiesVOs[facilityType];
        }

        /// <summary>
        /// Starts the next facility level when below MaxLevel and not already upgrading; cost and
        /// duration come from the catalog row of level + 1.
        /// </summary>
        public ServiceResult UpgradeFacility(FacilityType facilityType)
        {
            PlayerFacilityInfosVO facilityInfo = GetPlayerFacilityInfos(facilityType);
            if(facilityInfo.Level < facilityInfo.MaxLevel)
            {
                int timer = (int)DateTime.GetUTCTimeInSeconds();
                if(facilityInfo.UpgradeEndTime < timer)
                {
                    FacilityVO facilityVO = facilityModel.GetFacilityByLevel(facilityType, facilityInfo.Level + 1);
                    if(BuyWithResources(facilityVO.Cost, "UPGRADE_FACILITY"))
                    {                        
                        facilityInfo.UpgradeStartTime = timer;
                        facilityInfo.UpgradeEndTime = timer + facilityVO.UpgradeTime;
                        timeManager.ScheduleTask("Facility_" + facilityType, facilityVO.UpgradeTime, facilityType, OnFacilityUpgraded);
                        DoSave();
                        return ServiceResult.Success;
                    }

                    return ServiceResult.NotEnoughCurrency;
                }

                RaiseError("Facility already in upgrade");
                return ServiceResult.UnkownError;
            }

            RaiseError("Max Level reached");
            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Shortens a facility upgrade only while the current time lies between UpgradeStartTime
        /// and UpgradeEndTime; an idle facility has both at 0 and is skipped with no message. The
        /// item's full TimerBonus is added and the task moved to the new end.
        /// </summary>
        private void ApplyItemToFacility(FacilityType facilityType, ItemTarget itemTarget, string playerItemId)
        {
            PlayerFacilityInfosVO facilityInfo = GetPlayerFacilityInfos(facilityType);
            int timer = (int)DateTime.GetUTCTimeInSeconds();
            if(facilityInfo.UpgradeStartTime <= timer && timer <= facilityInfo.UpgradeEndTime)
            {
                PlayerItemVO playerItemVO = GetPlayerItem(playerItemId);
                if(playerItemVO.Item.Targets.Contains((int)itemTarget))
                {
                    if(playerItemVO.Quantity > 0)
                    {
                        playerItemVO.Quantity -= 1;
                        facilityInfo.UpgradeBonusTime += playerItemVO.Item.TimerBonus;
                        timeManager.UpdateScheduledTask("Facility_" + facilityType, facilityInfo.UpgradeRemainingTime, facilityType, OnFacilityUpgraded);
                        DoSave();
                    }
                    else
                    {
                        RaiseError("Not enough item");
                    }
                }
                else
                {
                    RaiseError("This item can't be applied to the target");
                }
            }
        }

        /// <summary>
        /// The timer data is the boxed FacilityType passed when scheduling; the time check skips a
        /// facility that is no longer upgrading.
        /// </summary>
        private void OnFacilityUpgraded(object data)
        {
            FacilityType type = (FacilityType)data;
            PlayerFacilityInfosVO facilityInfo = GetPlayerFacilityInfos(type);
            if(facilityInfo.UpgradeStartTime > 0 && facilityInfo.UpgradeEndTime > 0)
            {
                if(facilityInfo.Level < facilityInfo.MaxLevel)
                {
                    facilityInfo.Level += 1;
                }
                facilityInfo.UpgradeStartTime = 0;
                facilityInfo.UpgradeEndTime = 0;
                facilityInfo.UpgradeBonusTime = 0;
                eventsManager.Broacast(EventList.FACILITY_LEVEL_UP, this, new FacilityEventsManagerArgs(type));
                DoSave();
            }
        }
        #endregion
        
        #region ITEMS
        public PlayerItemVO GetPlayerItem(string itemId)
        {
            return itemsVOs.ContainsKey(itemId) ? itemsVOs[itemId] : null;
        }

        /// <summary>
        /// Buys one unit of a catalog item when the level allows and resources suffice.
        /// </summary>
        public ServiceResult BuyItem(string itemId)
        {
            ItemVO itemVO = itemModel.Get(itemId);
            if(itemVO != null)
            {
                if(Level >= itemVO.UnlockAfterLevel)
                {
                    if(BuyWithResources(itemVO.Cost, "BUY_ITEM"))
                    {
                        AddItem(itemVO);                        
                        return ServiceResult.Success;
                    }

                    return ServiceResult.NotEnoughCurrency;
                }

                return ServiceResult.NotRequiredLevel;
            }

            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Adds one unit, creating the entry for an item without one.
        /// </summary>
        private void AddItem(ItemVO item)
        {
            PlayerItemVO playerItemVO = GetPlayerItem(item.Id);
            if(playerItemVO == null)
            {
                playerItemVO = new PlayerItemVO(item, 1);
                itemsVOs.Add(playerItemVO.Item.Id, playerItemVO);
            }
            else
            {
                playerItemVO.Quantity += 1;
            }

            DoSave();
        }

        /// <summary>
        /// Picks uniformly among items of the category unlocked at the current level, including
        /// ones the player holds none of; null when the category has none.
        /// </summary>
        private PlayerItemVO GetRandomStoreItem(StoreCategory category)
        {
            IList<PlayerItemVO> categoryItems = new List<PlayerItemVO>();
            foreach(KeyValuePair<string, PlayerItemVO> item in itemsVOs)
            {
                if(item.Value.Item.StoreCategory == (int)category && item.Value.Item.UnlockAfterLevel <= Level)
                {
                    categoryItems.Add(item.Value);
                }
            }

            int totalItems = categoryItems.Count;
            if(totalItems > 0)
            {
                int random = UnityEngine.Random.Range(0, totalItems);
                return categoryItems[random];
            }

            return null;
        }

        /// <summary>
        /// Replaces the store with one random item per category from ForTraining up to Max;
        /// categories with no eligible item are left out.
        /// </summary>
        private void GenerateStoreItems()
        {
            storeItemsVOs.Clear();
            for(int i = (int)StoreCategory.ForTraining; i < (int)StoreCategory.Max; i++)
            {
                PlayerItemVO itemVO = GetRandomStoreItem((StoreCategory)i);
                if(itemVO != null)
                {
                    storeItemsVOs.Add(itemVO.Item.Id, itemVO);
                }
            }
        }

        public IList<PlayerItemVO> GetGeneratedStoreItems()
        {
            return new List<PlayerItemVO>(storeItemsVOs.Values);
        }

        /// <summary>
        /// Items in stock whose targets include the given one.
        /// </summary>
        public IList<PlayerItemVO> GetAvailableItems(ItemTarget itemTarget)
        {
            IList<PlayerItemVO> availableItems = new List<PlayerItemVO>();
            foreach(KeyValuePair<string, PlayerItemVO> item in itemsVOs)
            {
                if(item.Value.Quantity > 0 && item.Value.Item.Targets.Contains((int)itemTarget))
                {
                    availableItems.Add(item.Value);
                }
            }

            return availableItems;
        }        
        
        /// <summary>
        /// Routes the item by target to the airplane, flight and service handler, the matching
        /// facility, the selected staff or the selected city; other targets are ignored.
        /// </summary>
        public void ApplyItemToTarget(ItemTarget itemTarget, string playerItemId)
        {
            switch(itemTarget)
            {
                case ItemTarget.Flight:
                case ItemTarget.Seats:
                case ItemTarget.Food:
                case ItemTarget.Medias:
                case ItemTarget.Plane:
                    ApplyItemToAirplane(itemTarget, playerItemId);
                    break;

                case ItemTarget.OfficeFacility:
                    ApplyItemToFacility(FacilityType.Office, itemTarget, playerItemId);
                    break;

                case ItemTarget.MapFacility:
                    ApplyItemToFacility(FacilityType.Map, itemTarget, playerItemId);
                    break;

                case ItemTarget.HangarFacility:
                    ApplyItemToFacility(FacilityType.Hangar, itemTarget, playerItemId);
                    break;

                case ItemTarget.Staff:
                    ApplyItemToStaff(playerItemId);
                    break;

                case ItemTarget.Popularity:
                case ItemTarget.Airport:
                    ApplyItemToCity(itemTarget, playerItemId);
                    break;
            }
        }
        #endregion

        #region QUESTS
        /// <summary>
        /// True once QuestDiscard seconds have passed since the last discard.
        /// </summary>
        public bool CanDiscardQuest
        {
            get
            {
                return lastQuestDiscardTime + gameConfig.QuestDiscard < DateTime.GetUTCTimeInSeconds();
            }
        }

        public IList<PlayerQuestVO> GetQuests()
        {
            return new List<PlayerQuestVO>(questsVOs.Values);
        }

        /// <summary>
        /// Quest templates not used by a current quest.
        /// </summary>
        private IList<QuestTemplateVO> GetAvailableQuestTemplates()
        {
            IList<QuestTemplateVO> templates = questModel.Get();
            foreach(KeyValuePair<string, PlayerQuestVO> quest in questsVOs)
            {
                templates.Remove(quest.Value.QuestTemplateVO);
            }

            return templates;
        }

        /// <summary>
        /// Rolls a quest value from ValuesBracket[Level - 1]: "10,20" gives 10 to 19 and a single
        /// number is used as is. For id value types the rolled number selects a random city with
        /// that DemandQuest, or a random airplane or staff unlocked at or below it, and the chosen
        /// id parsed as an integer becomes the value.
        /// </summary>
        private int ComputeQuestValue(QuestTemplateVO questTemplate)
        {
            string[] brackets = questTemplate.ValuesBracket[Level - 1].Split(new char[]{','});
            int value = 0;
            if(brackets.Length > 1)
            {
                value = UnityEngine.Random.Range(int.Parse(brackets[0]), int.Parse(brackets[1]));
            }
            else
            {
                value = int.Parse(brackets[0]);
            }

            switch((QuestValueType)questTemplate.ValueType)
            {
                case QuestValueType.CityId:
                    IList<CityInfosVO> cities = GetCityInfosByDemandQuest(value);
                    int randomCity = UnityEngine.Random.Range(0, cities.Count);
                    value = int.Parse(cities[randomCity].Id);
                    break;

                case QuestValueType.AirplaneId:
                    IList<AirplaneVO> airplanes = GetPurchasableAirplanesByUnlockAfter(value);
                    int randomAirplane = UnityEngine.Random.Range(0, airplanes.Count);
                    value = int.Parse(airplanes[randomAirplane].Id);
                    break;

                case QuestValueType.StaffId:
                    IList<StaffVO> staff = GetPlayerStaffInfosByUnlockAfter(value);
                    int randomStaff = UnityEngine.Random.Range(0, staff.Count);
                    value = int.Parse(staff[randomStaff].Id);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Rolls the reward from the current level's brackets, where a level beyond the list counts
        /// as none. A soft currency bracket fills index 1, otherwise a hard currency bracket fills
        /// index 0, never both: "100,200" as SC bracket gives [0, 100..199].
        /// </summary>
        private IList<int> ComputeQuestReward(QuestTemplateVO questTemplate)
        {
            string[] scBrackets = questTemplate.SCRewardBracket.Count < Level ? new string[0] : questTemplate.SCRewardBracket[Level - 1].Split(new char[]{','});
            string[] hcBrackets = questTemplate.HCRewardBracket.Count < Level ? new string[0] : questTemplate.HCRewardBracket[Level - 1].Split(new char[]{','});
            IList<int> reward = new List<int>();
            reward.Add(0);
            reward.Add(0);
            if(scBrackets.Length > 1)
            {
                reward[1] = UnityEngine.Random.Range(int.Parse(scBrackets[0]), int.Parse(scBrackets[1]));
            }
            else if(hcBrackets.Length > 1)
            {
                reward[0] = UnityEngine.Random.Range(int.Parse(hcBrackets[0]), int.Parse(hcBrackets[1]));
            }

            return reward;
        }

        /// <summary>
        /// Builds one quest from a random template and positive event and gives that event to a
        /// random Useable city without a negative event for 24 hours from utcTime. Returns null
        /// when templates, events or cities run out.
        /// </summary>
        private PlayerQuestVO GenerateQuest(IList<QuestTemplateVO> templates, IList<EventVO> positiveEvents, int utcTime)
        {
            int nbTemplates = templates.Count;
            int nbEvents = positiveEvents.Count;
            if(nbTemplates > 0 && nbEvents > 0)
            {
                int templateIndex = UnityEngine.Random.Range(0, nbTemplates);
                int eventIndex = UnityEngine.Random.Range(0, nbEvents);
                int value = ComputeQuestValue(templates[templateIndex]);
                IList<CityInfosVO> availableCities = new List<CityInfosVO>();
                foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
                {
                    switch(city.Value.Status)
                    {
                        case CityStatus.Useable:
                            if(city.Value.Event == null || city.Value.Event.Type == EventType.Positive)
                            {
                                availableCities.Add(city.Value);
                            }
                            break;
                    }
                }

                int nbAvailableCities = availableCities.Count;
                if(nbAvailableCities > 0)
                {
                    int cityIndex = UnityEngine.Random.Range(0, nbAvailableCities);
                    CityInfosVO destination =  availableCities[cityIndex];
                    destination.Event = positiveEvents[eventIndex];
                    destination.EventStartTime = utcTime;
                    destination.EventEndTime = destination.EventStartTime + TWENTY_FOUR_HOURS;
                    IList<int> reward = ComputeQuestReward(templates[templateIndex]);
                    return new PlayerQuestVO(templates[templateIndex], value, destination, 0, false, false, reward);
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces all quests: events on Useable cities are reset first, then up to number quests
        /// are generated, each removing its template and event from the pools so none repeats.
        /// Fewer quests result when a pool runs dry.
        /// </summary>
        private void GenerateQuests(int number)
        {
            foreach(KeyValuePair<string, CityInfosVO> city in citiesVOs)
            {
                switch(city.Value.Status)
                {
                    case CityStatus.Useable:
                        city.Value.ResetEvent(true);
                        break;
                }
            }

            questsVOs.Clear();
            int utcTime = (int)DateTime.GetUTCTimeInSeconds();
            IList<QuestTemplateVO> templates = GetAvailableQuestTemplates();
            IList<EventVO> positiveEvents = GetAvailableCityEvents(EventType.Positive);

            for(int i = 0; i < number; i++)
            {
                PlayerQuestVO questVO = GenerateQuest(templates, positiveEvents, utcTime);
                if(questVO != null)
                {
                    questsVOs.Add(questVO.Id, questVO);
                    templates.Remove(questVO.QuestTemplateVO);
                    positiveEvents.Remove(questVO.DestinationCity.Event);
                }
            }
        }

        /// <summary>
        /// Advances the quest stored under id only when it is not yet complete and cityId matches
        /// its destination; otherwise the call is ignored. Progress follows the same Accumulate and
        /// Reach rules as UpdateAchievement, and completion broadcasts QUEST_COMPLETED.
        /// </summary>
        public void UpdateQuest(string id, int number, string cityId)
        {
            PlayerQuestVO vo;
            if(questsVOs.TryGetValue(id, out vo))
            {
                if(!vo.IsCompleted && vo.DestinationCity.Id == cityId)
                {
                    int newProgression = 0;
                    switch((QuestBehaviour)vo.QuestTemplateVO.Behaviour)
                    {
                        case QuestBehaviour.Accumulate:
                            newProgression = Mathf.Min(vo.Value, vo.Progression + number);
                            vo.Progression = newProgression;
                            break;

                        case QuestBehaviour.Reach:
                            newProgression = number;
                            vo.Progression = newProgression;
                            break;
                    }

                    switch((QuestOperator)vo.QuestTemplateVO.Operator)
                    {
                        case QuestOperator.Equal:
                            if (newProgression == vo.Value)
                            {
                                vo.IsCompleted = true;
                                eventsManager.Broacast(EventList.QUEST_COMPLETED, this, new QuestEventArgs(vo));
                            }
                            break;

                        case QuestOperator.GreaterOrEqualThan:
                            if (newProgression >= vo.Value)
                            {
                                vo.IsCompleted = true;
                                eventsManager.Broacast(EventList.QUEST_COMPLETED, this, new QuestEventArgs(vo));
                            }
                             break;
                    }
                }
            }
        }

        /// <summary>
        /// Grants a completed quest's reward once, ends the destination city's quest event if its
        /// times are still set, and broadcasts QUEST_COMPLETED again with the claimed quest.
        /// </summary>
        public void ClaimQuest(string id)
        {
            PlayerQuestVO vo;
            if(questsVOs.TryGetValue(id, out vo))
            {
                if(vo.IsCompleted && !vo.IsClaimed)
                {
                    AddResources(vo.Reward, "QUEST_REWARD");
                    
                    vo.IsClaimed = true;
                    CityInfosVO destination = vo.DestinationCity;
                    if(destination.EventStartTime > 0 && destination.EventEndTime > 0)
                    {
                        destination.ResetEvent(false);
                    }

                    eventsManager.Broacast(EventList.QUEST_COMPLETED, this, new QuestEventArgs(vo));
                }
            }
        }
        #endregion
       
        #region RESOURCES
        /// <summary>
        /// Shortfall recorded by the last BuyWithResources, one entry per index checked.
        /// </summary>
        public IList<int> LastMissingResources
        {
            get;
            private set;
        }

        /// <summary>
        /// Validates a purchase of a known product through a Google Play request; only when the
        /// response lists bought items is revenue logged, the product's rewards added and the rate
        /// popup offered.
        /// </summary>
        public void ProcessPurchase(ProductPurchaseResultVO product)
        {
            if(productShopManager.ProductList.ContainsKey(product.ProductId))
            {
                GooglePlayBuyGoodsRequest buyRequest = new GooglePlayBuyGoodsRequest();
                buyRequest.SetSignature(product.Signature);
                buyRequest.SetSignedData(product.SignedData);
                buyRequest.Send((result) =>
                {
                    if(result.BoughtItems != null)
                    {
                        analyticsManager.LogRevenue(product.StoreProductId, product.Price, product.Currency, product.Receipt, product.Signature);
                        AddResources(productShopManager.ProductList[product.ProductId].Rewards, "IAP");
                        ShowRateUsPopup();
                    }
                });
            }
        }

		public int GetResources(ResourceType resourceType)
		{
			return resources[(int)resourceType];
		}

        /// <summary>
        /// Adds amounts index by index for the length of the given list, so [5] only changes index
        /// 0. Converted resources are added without a RESOURCES_UPDATED broadcast.
        /// </summary>
        public void AddResources(IList<int> resourcesToAdd, string origin)
		{
			for(int i = 0, nb = resourcesToAdd.Count; i < nb; i++)
			{
				resources[i] += resourcesToAdd[i];
			}

            if (origin != "ADD_CONVERTED_RESOURCES")
            {
                eventsManager.Broacast(EventList.RESOURCES_UPDATED, this, new ResourcesEventArgs(resources, resourcesToAdd, origin, true));
            }

			DoSave();
		}

		/// <summary>
		/// Subtracts index by index, clamping each amount at 0.
		/// </summary>
		private void RemoveResources(IList<int> resourcesToRemove, string origin)
		{
			for(int i = 0, nb = resourcesToRemove.Count; i < nb; i++)
			{
				resources[i] = Mathf.Max(0, resources[i] - resourcesToRemove[i]);
			}

            eventsManager.Broacast(EventList.RESOURCES_UPDATED, this, new ResourcesEventArgs(resources, resourcesToRemove, origin, false));
			DoSave();
		}

		/// <summary>
		/// Checks costs from index 0 upwards and stops at the first shortfall, recording 0 for each
		/// affordable index and the missing amount last. Resources [10, 50] against cost [0, 80]
		/// give [0, 30] and false; on success everything is removed and the list holds only zeros.
		/// </summary>
		public bool BuyWithResources(IList<int> cost, string origin)
		{
			LastMissingResources.Clear();
			for(int i = 0, nb = cost.Count; i < nb; i++)
			{
				if(resources[i] < cost[i])
				{
					LastMissingResources.Add(cost[i] - resources[i]);
					return false;
				}
				LastMissingResources.Add(0);
			}

			RemoveResources(cost, origin);
			return true;
		}

		/// <summary>
		/// Pays for the last shortfall with the index 0 resource and then grants it. The shortfall
		/// is copied first because BuyWithResources clears LastMissingResources.
		/// </summary>
		public bool ConvertLastMissingResources()
		{
			IList<int> missingResources = new List<int>(LastMissingResources);
			IList<int> toSpend = ComputeLastMissingResourcesConvertion();

			if(BuyWithResources(toSpend, "CONVERT_RESOURCES"))
			{
				AddResources(missingResources, "ADD_CONVERTED_RESOURCES");
				return true;
			}

			return false;
		}

		/// <summary>
		/// The cost is the missing Essence divided by ConversionRate and rounded up, placed at
		/// index 0: 25 missing with a rate of 10 costs 3.
		/// </summary>
		public IList<int> ComputeLastMissingResourcesConvertion()
		{
			List<int> toSpend = new List<int>();
			toSpend.Add((int)Mathf.Ceil(LastMissingResources[(int)ResourceType.Essence] / (float)gameConfig.ConversionRate));
			return toSpend;
		}

        #region ADS
        public void ClaimVideoReward()
        {
            if(videoReward != null)
            {
                AddResources(videoReward, "ADD_VIDEO_REWARD");
            }
        }

        /// <summary>
        /// Rolls the video reward from the AdRewardVO keyed by the current level: below
        /// VideoSCChance it is soft currency at index 1, otherwise hard currency at index 0.
        /// </summary>
        public IList<int> GenerateVideoReward()
        {
            int chance = UnityEngine.Random.Range(0, 100);
            AdRewardVO vo = adRewardModel.Get(Level.ToString());
            if(chance < gameConfig.VideoSCChance)
            {
                videoReward = new List<int>() {0, UnityEngine.Random.Range(vo.SCBracket[0], vo.SCBracket[1])} ;
            }
            else
            {
                videoReward = new List<int>() { UnityEngine.Random.Range(vo.HCBracket[0], vo.HCBracket[1]) };
            }

            return videoReward;
        }

        /// <summary>
        /// Grants the part from GenerateWelcomeScreenAdReward and restarts the ad cooldown, which
        /// schedules a save.
        /// </summary>
        public void ClaimWelcomeScreenAdReward()
        {
            if(welcomeScreenPart != null)
            {
                AddPart(welcomeScreenPart);
                LastWelcomeScreenAdTime = (int)DateTime.GetUTCTimeInSeconds();
            }
        }

        /// <summary>
        /// Draws a new part only once the cooldown has passed; otherwise returns the previous part,
        /// which is null if none was drawn yet.
        /// </summary>
        public PartVO GenerateWelcomeScreenAdReward()
        {
            double t = DateTime.GetUTCTimeInSeconds();
            if(t - lastWelcomeScreenAdTime > gameConfig.WelcomeScreenAdTimer)
            {
                welcomeScreenPart = GetRandomPart();
            }
            return welcomeScreenPart;
        }
        #endregion

        /// <summary>
        /// Grants LevelUpReward at index 0 and zeroes it so it is not granted twice.
        /// </summary>
        public void AddLevelUpReward()
        {
            List<int> reward = new List<int>();
            reward.Add(LevelUpReward);
            AddResources(reward, "LEVEL_UP_REWARD");
            LevelUpReward = 0;
        }
		#endregion

		#region STAFF
        /// <summary>
        /// Staff chosen with SelectStaff, or null when none is selected or owned.
        /// </summary>
        public PlayerStaffInfosVO SelectedStaff
        {
            get
            {
                return GetPlayerStaffInfos(selectedStaffId);
            }
        }

        public PlayerStaffInfosVO GetPlayerStaffInfos(string staffId)
        {
            return staffVOs.ContainsKey(staffId) ? staffVOs[staffId] : null;
        }

        /// <summary>
        /// Filters the list from staffModel.Get() to staff unlocked at or below level, walking
        /// backwards for RemoveAt.
        /// </summary>
        public IList<StaffVO> GetPlayerStaffInfosByUnlockAfter(int level)
        {
            IList<StaffVO> staff = staffModel.Get();
            int nb = staff.Count;
            for(int i = nb - 1; i >= 0; i--)
            {
                if(staff[i].UnlockAfterLevel > level)
                {
                    staff.RemoveAt(i);
                }
            }

            return staff;
        }

        /// <summary>
        /// Lists staff of the type that can be hired: catalog staff not yet owned appear as new
        /// entries that are not stored, with base XP, and fired staff appear with their kept
        /// progress. The result is sorted by UnlockAfterLevel.
        /// </summary>
        public IList<PlayerStaffInfosVO> GetHireableStaff(StaffType staffType)    
        {
            IList<PlayerStaffInfosVO> theStaff = new List<PlayerStaffInfosVO>();
            IList<StaffVO> allStaff = staffModel.Get();
            int nbAllStaff = allStaff.Count;
            for(int i = 0; i < nbAllStaff; i++)
            {
                if(allStaff[i].Type == (int)staffType)
                {
                    PlayerStaffInfosVO vo = GetPlayerStaffInfos(allStaff[i].Id);
                    if(vo == null)
                    {
                        theStaff.Add(new PlayerStaffInfosVO(allStaff[i],
                                                            allStaff[i].XPBase, 
                                                            0,
                                                            float.MaxValue, // force energy update
                                                            0,
                                                            gameConfig.EnergyReturnRate,
                                                            StaffStatus.Available));
                    }
                    else if(vo.Status == StaffStatus.Fired)
                    {
                        theStaff.Add(vo);
                    }
                }
            }

            (theStaff as List<PlayerStaffInfosVO>).Sort(delegate(PlayerStaffInfosVO o1, PlayerStaffInfosVO o2)
            {
                return o1.Staff.UnlockAfterLevel.CompareTo(o2.Staff.UnlockAfterLevel);
            });

            return theStaff;
        }

        /// <summary>
        /// Lists owned staff of a type that are Available or in the given status, ordered by status
        /// value with the selected airplane's pilot and crew first. Needs a selected airplane.
        /// </summary>
        public IList<PlayerStaffInfosVO> GetPlayerStaffInfos(StaffType staffType, StaffStatus status)
        {
            IList<PlayerStaffInfosVO> theStaff = new List<PlayerStaffInfosVO>();
            foreach(KeyValuePair<string, PlayerStaffInfosVO> staffInfo in staffVOs)
            {
                if(staffInfo.Value.Status == StaffStatus.Available || staffInfo.Value.Status == status)
                {
                    if(staffInfo.Value.Staff.Type == (int)staffType)
                    {
                        theStaff.Add(staffInfo.Value);
                    }
                }
            }

            PlayerAirplaneVO currentPlayerAirplane = GetCurrentPlayerAirplane();
            (theStaff as List<PlayerStaffInfosVO>).Sort(delegate(PlayerStaffInfosVO o1, PlayerStaffInfosVO o2)
            {
                int ret = 0;
                if (o1 != o2)
                {
                    ret = (int)o1.Status - (int)o2.Status;

                    // The 1000 offset outweighs any status difference, pushing the assigned pilot
                    // and crew to the front.
                    if (currentPlayerAirplane.Pilot == o1 || currentPlayerAirplane.Crew == o1)
                    {
                        ret -= 1000;
                    }
                    else if (currentPlayerAirplane.Pilot == o2 || currentPlayerAirplane.Crew == o2)
                    {
                        ret += 1000;
                    }
                }

                return ret;
            });
            
            return theStaff;
        }

        /// <summary>
        /// Hires a staff member when the level allows, the office has capacity and the cost is
        /// paid. A new hire starts with base XP and reports its numeric id to achievements 7 to 10;
        /// a fired member is rehired with their kept progress and no achievement update.
        /// </summary>
        public ServiceResult UnlockStaff(string staffId)
        {
            StaffVO staffVO = staffModel.Get(staffId);
            if(staffVO != null)
            {
                if(Level >= staffVO.UnlockAfterLevel)
                {
                    PlayerFacilityInfosVO office = GetPlayerFacilityInfos(FacilityType.Office);
                    if(office.Capacity > office.Occupation)
                    {
                        if(BuyWithResources(staffVO.Cost, "UNLOCK_STAFF"))
                        {
                            PlayerStaffInfosVO staffInfo = GetPlayerStaffInfos(staffId);
                            if(staffInfo == null)
                            {
                                staffVOs.Add(staffId, new PlayerStaffInfosVO(staffVO, staffVO.XPBase, 0, float.MaxValue, 1, gameConfig.EnergyReturnRate, StaffStatus.Available));
                                office.Occupation += 1;
                                UpdateAchievement("7", int.Parse(staffId));
                                UpdateAchievement("8", int.Parse(staffId));
                                UpdateAchievement("9", int.Parse(staffId));
                                UpdateAchievement("10", int.Parse(staffId));
                                DoSave();
                                return ServiceResult.Success;
                            }
                            else
                            {
                                if(staffInfo.Status == StaffStatus.Fired)
                                {
                                    staffInfo.Status = StaffStatus.Available;
                                    office.Occupation += 1;
                                    DoSave();
                                    return ServiceResult.Success;
                                }
                            }

                            RaiseError("Staff already unlocked");
                            return ServiceResult.UnkownError;
                        }

                        return ServiceResult.NotEnoughCurrency;
                    }

                    RaiseError("Not Enough Facility Capacity");
                    return ServiceResult.NotEnoughFacilityCapacity;
                }

                RaiseError("Not Required Level");
                return ServiceResult.NotRequiredLevel;
            }

            RaiseError("Unknown staff id");
            return ServiceResult.UnkownError;
        }

        /// <summary>
        /// Only Available staff can be fired; the entry is kept with status Fired so
        /// GetHireableStaff can offer it again, and the office frees a slot.
        /// </summary>
        public ServiceResult FireStaff(string staffId)
        {
            PlayerStaffInfosVO vo = GetPlayerStaffInfos(staffId);
            if(vo != null)
            {
                if(vo.Status == StaffStatus.Available)
                {
                    vo.Status = StaffStatus.Fired;
                    PlayerFacilityInfosVO office = GetPlayerFacilityInfos(FacilityType.Office);
                    office.Occupation -= 1;
                    DoSave();
                    return ServiceResult.Success;
                }

                RaiseError("This staff is not available or assigned");
                return ServiceResult.UnkownError;
            }

            RaiseError("Unable to find this staff id");
            return ServiceResult.UnkownError;
        }

        public void SelectStaff(string staffId)
        {
            selectedStaffId = staffId;
        }

        /// <summary>
        /// Uses an item on the selected staff: items with a two-value XPBracket add XP unless the
        /// staff is at max level, otherwise items with a two-value EnergyBracket restore energy
        /// when below max. Nothing happens without a selection.
        /// </summary>
        private void ApplyItemToStaff(string playerItemId)
        {
            if(!string.IsNullOrEmpty(selectedStaffId))
            {
                PlayerItemVO playerItemVO = GetPlayerItem(playerItemId);
                if(playerItemVO != null)
                {
                    if(playerItemVO.Item.Targets.Contains((int)ItemTarget.Staff))
                    {
                        if(playerItemVO.Quantity > 0)
                        {
                            PlayerStaffInfosVO staffInfos = SelectedStaff;
                            if(playerItemVO.Item.XPBracket.Count == 2)
                            {
                                if(!staffInfos.IsMaxLevel)
                                {
                                    staffInfos.AddXP(UnityEngine.Random.Range(playerItemVO.Item.XPBracket[0], playerItemVO.Item.XPBracket[1]));
                                    playerItemVO.Quantity -= 1;
                                }
                            }
                            else if(playerItemVO.Item.EnergyBracket.Count == 2)
                            {
                                if(staffInfos.Energy < staffInfos.MaxEnergy)
                                {
                                    // Integer Random.Range excludes the upper value, so the energy
                                    // gain stays below EnergyBracket[1].
                                    int delta = UnityEngine.Random.Range(playerItemVO.Item.EnergyBracket[0], playerItemVO.Item.EnergyBracket[1]);
                                    staffInfos.AddEnergy(delta);
                                    playerItemVO.Quantity -= 1;
                                }
                            }

                            DoSave();
                        }
                        else
                        {
                            RaiseError("Not enough item");
                        }
                    }
                    else
                    {
                        RaiseError("This item can't be applied to the target");
                    }
                }
            }
        }
        #endregion
    }
}
