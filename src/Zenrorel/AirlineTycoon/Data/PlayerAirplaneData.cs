/*
 * Holds the saved state of one player airplane and converts it to and from an IDataObject under
 * keys named after its properties. The PlayerSaveGame passed in is kept so LoadData can read its
 * Version and run ProcessVersion, which upgrades older saves step by step. The nested
 * PlayerFlightData and each PlayerServiceData are saved through their own ToData and rebuilt
 * through their own LoadData.
 */
using System;
using System.Collections.Generic;

using Zendenor;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerAirplaneData : ISaveGame
    {
        private PlayerSaveGame playerSaveGame;

        public PlayerAirplaneData(PlayerSaveGame playerSaveGame)
        {
            this.playerSaveGame = playerSaveGame;
            // New airplanes get a GUID in "N" format: 32 hex digits without hyphens.
            Id = System.Guid.NewGuid().ToString("N");
            AirplaneId = string.Empty;
            CustomName = string.Empty;
            Level = 0;
            UpgradeStartTime = 0;
            UpgradeEndTime = 0;
            UpgradeBonusTime = 0;
            PilotId = string.Empty;
            CrewId = string.Empty;
            CurrentCityId = string.Empty;
            Flight = null;
            Services = new List<PlayerServiceData>();
        }

        public PlayerAirplaneData(PlayerSaveGame playerSaveGame, string id, string airplaneId, string customName, int level, int upgradeStartTime, int upgradeEndTime, int upgradeBonusTime, string pilotId, string crewId, string currentCityId, PlayerFlightData flight = null, IList<PlayerServiceData> services = null)
        {
            this.playerSaveGame = playerSaveGame;
            // A null or empty id means a new airplane, so a fresh GUID is generated. Null pilot
            // and crew ids become empty strings, and a null service list becomes a new empty list.
            if (string.IsNullOrEmpty(id))
            {
                Id = System.Guid.NewGuid().ToString("N");
            }
            else
            {
                Id = id;
            }
            AirplaneId = airplaneId;
            CustomName = customName;
            Level = level;
            UpgradeStartTime = upgradeStartTime;
            UpgradeEndTime = upgradeEndTime;
            UpgradeBonusTime = upgradeBonusTime;
            PilotId = !string.IsNullOrEmpty(pilotId) ? pilotId : string.Empty;
            CrewId = !string.IsNullOrEmpty(crewId) ? crewId : string.Empty;
            CurrentCityId = currentCityId;
            Flight = flight;
            if (services == null)
            {
                Services = new List<PlayerServiceData>();
            }
            else
            {
                Services = services;
            }
        }

        public string Id { get; private set; }
        public string AirplaneId { get; private set; }
        public string CustomName { get; set; }
        public int Level { get; set; }
        public int UpgradeStartTime { get; set; }
        public int UpgradeEndTime { get; set; }
        public int UpgradeBonusTime { get; set; }
        public string PilotId { get; set; }
        public string CrewId { get; set; }
        public string CurrentCityId { get; set; }
        public PlayerFlightData Flight { get; set; }
        public IList<PlayerServiceData> Services { get; set; }

        /// <summary>
        /// Only keys present in data overwrite properties, so missing keys keep the constructor
        /// values and older saves without a field still load.
        /// </summary>
        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("Id"))
            {
                Id = data.GetString("Id");
            }

            if (data.ContainsKey("AirplaneId"))
            {
                AirplaneId = data.GetString("AirplaneId");
            }

            if (data.ContainsKey("CustomName"))
            {
                CustomName = data.GetString("CustomName");
            }

            if (data.ContainsKey("Level"))
            {
                Level = data.GetInt("Level").Value;
            }

            if (data.ContainsKey("UpgradeStartTime"))
            {
                UpgradeStartTime = data.GetInt("UpgradeStartTime").Value;
            }

            if (data.ContainsKey("UpgradeEndTime"))
            {
                UpgradeEndTime = data.GetInt("UpgradeEndTime").Value;
            }

            if (data.ContainsKey("UpgradeBonusTime"))
            {
                UpgradeBonusTime = data.GetInt("UpgradeBonusTime").Value;
            }

            if (data.ContainsKey("PilotId"))
            {
                PilotId = data.GetString("PilotId");
            }
            
            if (data.ContainsKey("CrewId"))
            {
                CrewId = data.GetString("CrewId");
            }

            if (data.ContainsKey("CurrentCityId"))
            {
                CurrentCityId = data.GetString("CurrentCityId");
            }

            if (data.ContainsKey("Flight"))
            {
                // A fresh flight object is created and filled, replacing any flight set earlier.
                Flight = new PlayerFlightData();
                Flight.LoadData(data.GetDataObject("Flight"));
            }

            if (data.ContainsKey("Services"))
            {
                var dataList = data.GetDataObjectList("Services");
                int count = dataList.Count;
                for (int i = 0; i < count; i++)
                {
                    // Loaded services are appended to the existing Services list rather than
                    // replacing it.
                    PlayerServiceData serviceData = new PlayerServiceData();
                    Services.Add(serviceData);
                    serviceData.LoadData(dataList[i]);
                }
            }

            // Runs after all fields are read, so migration steps see and can adjust the loaded
            // values.
            ProcessVersion(data, playerSaveGame.Version);
        }

        /// <summary>
        /// Recurses one version at a time until targetVersion, applying each version's step in
        /// order. For example, a save at version 2 passes through steps 2, 3 and onward, and step 3
        /// turns a Level of 0 into 1. A save already at or past the target is left unchanged.
        /// </summary>
        private void ProcessVersion(IDataObject data, int saveGameVersion)
        {
            if (saveGameVersion < PlayerSaveGame.targetVersion)
            {
                switch (saveGameVersion)
                {
                    case 3:
                        if (Level == 0)
                        {
                            Level = 1;
                        }
                        break;
                }
                saveGameVersion++;
                ProcessVersion(data, saveGameVersion);
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("Id", Id);
            data.AddString("AirplaneId", AirplaneId);
            data.AddString("CustomName", CustomName);
            data.AddInt("Level", Level);
            data.AddInt("UpgradeStartTime", UpgradeStartTime);
            data.AddInt("UpgradeEndTime", UpgradeEndTime);
            data.AddInt("UpgradeBonusTime", UpgradeBonusTime);
            data.AddString("PilotId", PilotId);
            data.AddString("CrewId", CrewId);
            data.AddString("CurrentCityId", CurrentCityId);
            // The "Flight" key is written only when a flight exists, and LoadData creates a flight
            // only when that key is present.
            if (Flight != null)
            {
                data.AddDataObject("Flight", Flight.ToData());
            }
            // Services is always written, as an empty list when there are none.
            IList<IDataObject> dataList = new List<IDataObject>();
            for (int i = 0, c = Services.Count; i < c; ++i)
            {
                dataList.Add(Services[i].ToData());
            }
            data.AddDataObjectList("Services", dataList);

            return data;
        }
    }
}
