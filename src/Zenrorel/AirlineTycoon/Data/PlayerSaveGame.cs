/*
 * Holds a player's whole save state in memory and moves it to and from a PlayerDataManager under
 * string keys. The constructor sets empty collections and defaults. Load asks the manager to load,
 * then fills fields key by key and runs version fixes on them; if the load fails, it falls back to
 * LoadDefaultData, which builds a new game from the first DefaultSaveGame row. Save writes the
 * same keys back and hands them to the manager's Save. Staff, airplane and city info entries
 * receive this instance when they are built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zendenor;
using Zendenor.Tasks;
using Google2u;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerSaveGame
    {
        /// <summary>
        /// Load sets Version to this after the fixes in PostProcessSaveGame have run. Each fix is
        /// keyed by a version below it.
        /// </summary>
        public const int targetVersion = 6;
        CallbackTask callbackTask;
        /// <summary>
        /// The server timestamp as received, together with the Time.realtimeSinceStartup reading
        /// taken when it was stored. ServerUTCTime adds the time elapsed since then.
        /// </summary>
        double serverUTCTime;
        float serverUTCTimeSetTime;

        /// <summary>
        /// Every list and nested object exists before Load runs. Load appends to the lists without
        /// clearing them and calls LoadData on the nested objects in place.
        /// </summary>
        public PlayerSaveGame()
        {
            PlayerData = new PlayerDataManager<CryptedXMLFileData, GameSparksData>();
            Version = 0;
            ServerUTCTime = 0;
            TutoEnabled = true;
            RewardLeaderboard = 0;
            Locale = "EN";
            GameIsRated = false;
            LastRateUsPopupTime = 0;
            LasWelcomeScreenAdTime = 0;
            ActivateNotification = true;
            Resources = new PlayerResourcesData();
            PlayerCity = new PlayerCityData();
            Staff = new List<PlayerStaffData>();
            Airplanes = new List<PlayerAirplaneData>();
            Parts = new List<PlayerPartData>();
            Items = new List<PlayerItemData>();
            CitiesInfos = new List<PlayerCityInfosData>();
            PlayerFacilities = new PlayerFacilityData();
            LastQuestDiscardTime = 0;
            LastGlobalGenerationTime = 0;

            Quests = new List<PlayerQuestData>();
            Achievements = new List<PlayerAchievementData>();
            Calendar = new PlayerCalendarData();
            StoreItems = new List<string>();
        }

        public PlayerDataManager<CryptedXMLFileData, GameSparksData> PlayerData { get; private set; }
        public int Version { get; private set; }
        public double ServerUTCTime
        {
            get
            {
                // Returns 0 until a positive value has been stored. After that it returns the
                // stored value plus the time elapsed on Unity's realtime clock. For example, a
                // value of 1000 set at a realtime of 20 reads as 1005 at a realtime of 25.
                if (serverUTCTime > 0)
                {
                    return serverUTCTime + (Time.realtimeSinceStartup - serverUTCTimeSetTime);
                }

                return 0;
            }
            // The only setter call is in Load, which takes the value from the online server's
            // "_ServerUTCTime" key.
            private set
            {
                serverUTCTime = value;
                serverUTCTimeSetTime = Time.realtimeSinceStartup;
            }
        }
        public bool TutoEnabled { get; set; }
        public int RewardLeaderboard { get; set; }
        public string Locale { get; set; }
        public bool GameIsRated { get; set; }
        public int LastRateUsPopupTime { get; set; }
        public int LasWelcomeScreenAdTime { get; set; }
        public bool ActivateNotification { get; set; }
        public PlayerResourcesData Resources { get; private set; }
        public PlayerCityData PlayerCity { get; private set; }
        public IList<PlayerItemData> Items { get; private set; }
        public IList<PlayerPartData> Parts { get; private set; }
        public IList<PlayerCityInfosData> CitiesInfos { get; private set; }
        public PlayerFacilityData PlayerFacilities { get; private set; }
        public IList<PlayerStaffData> Staff { get; private set; }
        public IList<PlayerAirplaneData> Airplanes { get; private set; }
        public double LastQuestDiscardTime { get; set; }
        public int LastGlobalGenerationTime { get; set; }
        public IList<PlayerQuestData> Quests { get; private set; }
        public IList<PlayerAchievementData> Achievements { get; private set; }
        public PlayerCalendarData Calendar { get; set; }
        public IList<string> StoreItems { get; private set; }

        /// <summary>
        /// For each row in CityList whose _Id has no entry in CitiesInfos, adds a new entry with
        /// fixed starting values. Existing entries are left untouched, so calling this again adds
        /// nothing for cities already present.
        /// </summary>
        private void UpdateCitiesInfos()
        {
            var citiesCount = CityList.Instance.Rows.Count;
            for (int cityIndex = 0; cityIndex < citiesCount; cityIndex++)
            {
                bool isMissing = true;
                string id = CityList.Instance.Rows [cityIndex]._Id;

                foreach (PlayerCityInfosData cityInfo in CitiesInfos)
                {
                    if (cityInfo.CityId == id)
                    {
                        isMissing = false;
                        break;
                    }
                }

                if (isMissing)
                {
                    CitiesInfos.Add(new PlayerCityInfosData(this, id, 1, 0, 0, 0, 0, 0, 0, 0, 0, string.Empty));
                }
            }
        }

        /// <summary>
        /// Resets the state to a new game using the first DefaultSaveGame row. Calendar, StoreItems
        /// and Version are not touched here.
        /// </summary>
        public void LoadDefaultData()
        {
            DefaultSaveGameRow defaultSave = DefaultSaveGame.Instance.Rows [0];

            TutoEnabled = true;

            // Any system language not listed below gets "EN".
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Polish:
                    Locale = "PL";
                    break;
                case SystemLanguage.Portuguese:
                    Locale = "PT";
                    break;
                case SystemLanguage.Russian:
                    Locale = "RU";
                    break;
                case SystemLanguage.Spanish:
                    Locale = "ES";
                    break;
                case SystemLanguage.French:
                    Locale = "FR";
                    break;
                case SystemLanguage.German:
                    Locale = "DE";
                    break;
                case SystemLanguage.Italian:
                    Locale = "IT";
                    break;
                default:
                    Locale = "EN";
                    break;
            }

			GameIsRated = false;
			LastRateUsPopupTime = 0;
			LasWelcomeScreenAdTime = 0;
			ActivateNotification = true;
            RewardLeaderboard = 0;
            // The Resources object itself is kept and only its Resources value is replaced.
            // PlayerCity, by contrast, is replaced by a new object for the starting city.
            Resources.Resources = defaultSave._Resources;
            PlayerCity = new PlayerCityData(defaultSave._StartingCity);

            int count;

            count = defaultSave._Items.Count;
            Items.Clear();
            for (int i = 0; i < count; i++)
            {
                // Each entry has the form "id,count". A missing second field or a non-numeric
                // count makes this throw. The same applies to parts below.
                string[] datas = defaultSave._Items [i].Split(',');
                Items.Add(new PlayerItemData(datas [0], int.Parse(datas [1])));
            }

            count = defaultSave._Parts.Count;
            Parts.Clear();
            for (int i = 0; i < count; i++)
            {
                string[] datas = defaultSave._Parts [i].Split(',');
                Parts.Add(new PlayerPartData(datas [0], int.Parse(datas [1])));
            }


            count = defaultSave._Cities.Count;
            CitiesInfos.Clear();
            for (int i = 0; i < count; i++)
            {
                // Each default city gets an entry. UpdateCitiesInfos at the end adds entries for
                // the remaining CityList cities, using its own starting values.
                CitiesInfos.Add(new PlayerCityInfosData(this, defaultSave._Cities [i], 1, 0f, 0, 0, 0, 0, 1, 0, 0, string.Empty));
            }

            PlayerFacilities = new PlayerFacilityData();

            count = defaultSave._Staff.Count;
            Staff.Clear();
            for (int i = 0; i < count; i++)
            {
                Staff.Add(new PlayerStaffData(this, defaultSave._Staff [i]));
            }

            // Used to pair airplane entries with the staff just created.
            int staffCount = count;

            count = defaultSave._Airplanes.Count;
            Airplanes.Clear();
            for (int i = 0; i < count; i++)
            {
                string[] datas = defaultSave._Airplanes [i].Split(',');
                PlayerStaffData pilot = null;
                PlayerStaffData crew = null;

                // Airplane entry i takes staff 2i as pilot and 2i+1 as crew. For example, entry 1
                // takes staff 2 and 3. If there are too few staff, the airplane gets a null id for
                // the missing one.
                int pilotIndex = i * 2;
                int crewIndex = i * 2 + 1;

                if (staffCount > pilotIndex)
                {
                    pilot = Staff [pilotIndex];
                }

                if (staffCount > crewIndex)
                {
                    crew = Staff [crewIndex];
                }

                // An entry such as "id,3" adds three airplanes of that id, all with the same pilot
                // and crew. A count of 0 adds none. An entry without a comma uses the whole string
                // as the id and adds one airplane.
                if (datas.Length > 1)
                {
                    int size = int.Parse(datas [1]);
                    for (int j = 0; j < size; j++)
                    {
                        Airplanes.Add(new PlayerAirplaneData(this, null, datas [0], null, 1, 0, 0, 0, pilot == null ? null : pilot.StaffId, crew == null ? null : crew.StaffId, defaultSave._StartingCity));
                    }
                }
                else
                {
                    Airplanes.Add(new PlayerAirplaneData(this, null, defaultSave._Airplanes [i], null, 1, 0, 0, 0, pilot == null ? null : pilot.StaffId, crew == null ? null : crew.StaffId, defaultSave._StartingCity));
                }
            }

            LastGlobalGenerationTime = 0;
            LastQuestDiscardTime = 0;
            Quests.Clear();
            Achievements.Clear();

            UpdateCitiesInfos();
        }


        /// <summary>
        /// The callback gets true on every path, including the one where the manager reports a
        /// failed load and defaults are used instead.
        /// </summary>
        public void Load(Action<bool> callback)
        {
            PlayerData.Load((result) =>
            {
                // The server time is read whether or not the load itself succeeded.
                if (PlayerData.OnlineServer.ContainsKey("_ServerUTCTime"))
                {
                    ServerUTCTime = PlayerData.OnlineServer.GetDouble("_ServerUTCTime").Value;
                }
                if (result)
                {
                    // Version is taken only when the key exists and GetString returns null for it.
                    // Otherwise Version keeps its current value, which is 0 on a new instance, and
                    // the fixes below start from there.
                    if (PlayerData.ContainsKey("Version") && PlayerData.GetString("Version") == null)
                    {
                        Version = PlayerData.GetInt("Version").Value;
                    }

                    if (PreProcessSaveGame(Version))
                    {
                        // Each key is read only when present, so any key that is absent keeps the
                        // value set by the constructor.
                        if (PlayerData.ContainsKey("TutoEnabled"))
                        {
                            TutoEnabled = PlayerData.GetBoolean("TutoEnabled").Value;
                        }

                        if (PlayerData.ContainsKey("Locale"))
                        {
                            Locale = PlayerData.GetString("Locale");
                        }

                        if (PlayerData.ContainsKey("GameIsRated"))
                        {
                            GameIsRated = PlayerData.GetBoolean("GameIsRated").Value;
                        }

                        if (PlayerData.ContainsKey("LastRateUsPopupTime"))
                        {
                            LastRateUsPopupTime = PlayerData.GetInt("LastRateUsPopupTime").Value;
                        }

                        if (PlayerData.ContainsKey("LasWelcomeScreenAdTime"))
                        {
                            LasWelcomeScreenAdTime = PlayerData.GetInt("LasWelcomeScreenAdTime").Value;
                        }

						if (PlayerData.ContainsKey("ActivateNotification"))
						{
							ActivateNotification = PlayerData.GetBoolean("ActivateNotification").Value;
						}

						if (PlayerData.ContainsKey("RewardLeaderboard"))
						{
							RewardLeaderboard = (int)PlayerData.GetInt("RewardLeaderboard");
						}

						if (PlayerData.ContainsKey("Resources"))
						{
							Resources.LoadData(PlayerData.GetDataObject("Resources"));
						}

						if (PlayerData.ContainsKey("PlayerCity"))
						{
							PlayerCity.LoadData(PlayerData.GetDataObject("PlayerCity"));
						}

						if (PlayerData.ContainsKey("PlayerFacilities"))
						{
							PlayerFacilities.LoadData(PlayerData.GetDataObject("PlayerFacilities"));
						}

						if (PlayerData.ContainsKey("Staff"))
						{
							IList<IDataObject> staffDataList = PlayerData.GetDataObjectList("Staff");

							int staffCount = staffDataList.Count;
							for (int i = 0; i < staffCount; i++)
							{
								// Each entry is added to the list before its LoadData runs. The
								// lists are appended to, so loading twice into the same instance
								// duplicates entries.
								PlayerStaffData staffData = new PlayerStaffData(this);
								Staff.Add(staffData);
								staffData.LoadData(staffDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("Airplanes"))
						{
							IList<IDataObject> airplanesDataList = PlayerData.GetDataObjectList("Airplanes");

							int airplanesCount = airplanesDataList.Count;
							for (int i = 0; i < airplanesCount; i++)
							{
								PlayerAirplaneData airplaneData = new PlayerAirplaneData(this);
								Airplanes.Add(airplaneData);
								airplaneData.LoadData(airplanesDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("Parts"))
						{
							IList<IDataObject> partsDataList = PlayerData.GetDataObjectList("Parts");

							int partsCount = partsDataList.Count;
							for (int i = 0; i < partsCount; i++)
							{
								PlayerPartData partData = new PlayerPartData();
								Parts.Add(partData);
								partData.LoadData(partsDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("Items"))
						{
							IList<IDataObject> itemsDataList = PlayerData.GetDataObjectList("Items");

							int itemsCount = itemsDataList.Count;
							for (int i = 0; i < itemsCount; i++)
							{
								PlayerItemData itemData = new PlayerItemData();
								Items.Add(itemData);
								itemData.LoadData(itemsDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("CitiesInfos"))
						{
							IList<IDataObject> cityInfosDataList = PlayerData.GetDataObjectList("CitiesInfos");

							int citiesCount = cityInfosDataList.Count;
							for (int i = 0; i < citiesCount; i++)
							{
								PlayerCityInfosData cityInfoData = new PlayerCityInfosData(this);
								CitiesInfos.Add(cityInfoData);
								cityInfoData.LoadData(cityInfosDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("LastQuestDiscardTime"))
						{
							LastQuestDiscardTime = PlayerData.GetDouble("LastQuestDiscardTime").Value;
						}

						if (PlayerData.ContainsKey("LastGlobalGenerationTime"))
						{
							LastGlobalGenerationTime = (int)PlayerData.GetInt("LastGlobalGenerationTime");
						}

						if (PlayerData.ContainsKey("Quests"))
						{
							IList<IDataObject> questsDataList = PlayerData.GetDataObjectList("Quests");

							int questCount = questsDataList.Count;
							for (int i = 0; i < questCount; i++)
							{
								PlayerQuestData questData = new PlayerQuestData();
								Quests.Add(questData);
								questData.LoadData(questsDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("Achievements"))
						{
							IList<IDataObject> achievementDataList = PlayerData.GetDataObjectList("Achievements");

							int achievementCount = achievementDataList.Count;
							for (int i = 0; i < achievementCount; i++)
							{
								PlayerAchievementData achievementData = new PlayerAchievementData();
								Achievements.Add(achievementData);
								achievementData.LoadData(achievementDataList [i]);
							}
						}

						if (PlayerData.ContainsKey("Calendar"))
						{
							Calendar.LoadData(PlayerData.GetDataObject("Calendar"));
						}

						if (PlayerData.ContainsKey("StoreItems"))
						{
							// This replaces the StoreItems list object with the one from the
							// stored data instead of appending to it.
							StoreItems = PlayerData.GetStringList("StoreItems");
						}

						// Adds entries for CityList cities that have none in the loaded data.
						UpdateCitiesInfos();

						// Applies the fixes for the loaded version and every later one below
						// targetVersion. For example, a save at version 4 runs case 4 and then
						// case 5. Version is then raised so that the next Save writes
						// targetVersion.
						PostProcessSaveGame(Version);

						Version = targetVersion;
                    }
                    else
                    {
                        LoadDefaultData();
                    }
                    if (callback != null)
                    {
                        callback(true);
                    }
                }
                else
                {
                    LoadDefaultData();
                    if (callback != null)
                    {
                        callback(true);
                    }
                }
            });
        }

        /// <summary>
        /// Counts the version up by one per call until it reaches targetVersion, then returns true.
        /// It changes no state.
        /// </summary>
        bool PreProcessSaveGame(int saveGameVersion)
        {
            if (saveGameVersion >= targetVersion)
            {
                return true;
            }

            saveGameVersion++;
            return PreProcessSaveGame(saveGameVersion);
        }

        /// <summary>
        /// Runs one fix step for each version from the given one up to targetVersion minus one,
        /// recursing after each step. Versions with no case, such as 1 to 3, pass straight through.
        /// Load ignores the return value.
        /// </summary>
        bool PostProcessSaveGame(int saveGameVersion)
        {
            if (saveGameVersion >= targetVersion)
            {
                return true;
            }

            switch (saveGameVersion)
            {
                case 0:
                    {
                        // Staff whose status is recovery are set to idle.
                        int staffCount = Staff.Count;
                        for (int staffIndex = 0; staffIndex < staffCount; staffIndex++)
                        {
                            if (Staff [staffIndex].Status == (int)PlayerStaffStatus.recovery)
                            {
                                Staff [staffIndex].Status = (int)PlayerStaffStatus.idle;
                            }
                        }
                    }
                    break;
                case 4:
                    {
                        // Save never writes a "Cities" key, so this step does anything only when
                        // the loaded data carries one. For each city in it that has an Id, the
                        // first CitiesInfos entry with the same CityId and Status 0 gets Status 1.
                        if (PlayerData.ContainsKey("Cities"))
                        {
                            IList<IDataObject> citiesDatas = PlayerData.GetDataObjectList("Cities");

                            int citiesDatasCount = citiesDatas.Count;
                            int citiesInfosCount=CitiesInfos.Count;
                            for (int i = 0; i < citiesDatasCount; i++)
                            {
                                for (int j = 0; j < citiesInfosCount; j++)
                                {
                                    if (CitiesInfos[j].Status == 0 && citiesDatas [i].ContainsKey("Id")
                                        && CitiesInfos [j].CityId == citiesDatas [i].GetString("Id"))
                                    {
                                        CitiesInfos [j].Status = 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 5:
                    {
                        // All loaded quests are dropped.
                        Quests.Clear();
                    }
                    break;
            }

            saveGameVersion++;
            return PostProcessSaveGame(saveGameVersion);
        }

		/// <summary>
		/// Writes every field under the same keys that Load reads; ServerUTCTime is not among them.
		/// If the state came only from LoadDefaultData, Version still holds its earlier value (0 on
		/// a new instance), so the next Load will run every fix step.
		/// </summary>
		public void Save(Action<bool> callback)
        {
            PlayerData.Clear();
			PlayerData.AddInt("Version", Version);
            PlayerData.AddBoolean("TutoEnabled", TutoEnabled);
            PlayerData.AddString("Locale", Locale);
            PlayerData.AddBoolean("GameIsRated", GameIsRated);
            PlayerData.AddInt("LastRateUsPopupTime", LastRateUsPopupTime);
            PlayerData.AddInt("LasWelcomeScreenAdTime", LasWelcomeScreenAdTime);
			PlayerData.AddBoolean("ActivateNotification", ActivateNotification);
			PlayerData.AddInt("RewardLeaderboard", RewardLeaderboard);
            PlayerData.AddDataObject("Resources", Resources.ToData());
            PlayerData.AddDataObject("PlayerCity", PlayerCity.ToData());
            PlayerData.AddDataObject("PlayerFacilities", PlayerFacilities.ToData());
            
			// Each list is turned into a list of data objects through the ToData of each entry,
			// keeping the list's order.
			IList<IDataObject> staffDatas = new List<IDataObject>();

			int staffCount = Staff.Count;
			for (int staffIndex = 0; staffIndex < staffCount; staffIndex++)
			{
				staffDatas.Add(Staff [staffIndex].ToData());
			}

			PlayerData.AddDataObjectList("Staff", staffDatas);

			IList<IDataObject> airplaneDatas = new List<IDataObject>();

			int airplanesCount = Airplanes.Count;
			for (int airplaneIndex = 0; airplaneIndex < airplanesCount; airplaneIndex++)
			{
				airplaneDatas.Add(Airplanes [airplaneIndex].ToData());
			}

			PlayerData.AddDataObjectList("Airplanes", airplaneDatas);

			IList<IDataObject> partDatas = new List<IDataObject>();

			int partsCount = Parts.Count;
			for (int partIndex = 0; partIndex < partsCount; partIndex++)
			{
				partDatas.Add(Parts [partIndex].ToData());
			}

			PlayerData.AddDataObjectList("Parts", partDatas);

			IList<IDataObject> itemDatas = new List<IDataObject>();

			int itemsCount = Items.Count;
			for (int itemIndex = 0; itemIndex < itemsCount; itemIndex++)
			{
				itemDatas.Add(Items [itemIndex].ToData());
			}

			PlayerData.AddDataObjectList("Items", itemDatas);

			IList<IDataObject> cityDatas = new List<IDataObject>();

			int citiesCount = CitiesInfos.Count;
			for (int cityIndex = 0; cityIndex < citiesCount; cityIndex++)
			{
				cityDatas.Add(CitiesInfos [cityIndex].ToData());
			}

			PlayerData.AddDataObjectList("CitiesInfos", cityDatas);
			PlayerData.AddDouble("LastQuestDiscardTime", LastQuestDiscardTime);
			PlayerData.AddInt("LastGlobalGenerationTime", LastGlobalGenerationTime);

			IList<IDataObject> questDatas = new List<IDataObject>();

			int questCount = Quests.Count;
			for (int i = 0; i < questCount; i++)
			{
				questDatas.Add(Quests [i].ToData());
			}

			PlayerData.AddDataObjectList("Quests", questDatas);

			IList<IDataObject> achievementDatas = new List<IDataObject>();

			int achievementCount = Achievements.Count;
			for (int i = 0; i < achievementCount; i++)
			{
				achievementDatas.Add(Achievements [i].ToData());
			}

			PlayerData.AddDataObjectList("Achievements", achievementDatas);
            PlayerData.AddDataObject("Calendar", Calendar.ToData());
            PlayerData.AddStringList("StoreItems", StoreItems);
			// Success or failure is reported through the caller's callback.
			PlayerData.Save(callback);
		}
	}
}
