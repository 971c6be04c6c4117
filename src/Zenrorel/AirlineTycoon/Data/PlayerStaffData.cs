/*
 * Holds one staff member's saved progress and converts it to and from an IDataObject. That
 * progress is XP, quality bonus, the last energy value with its update time, and a status. Like
 * PlayerAirplaneData, it keeps the PlayerSaveGame to read its Version during LoadData and run a
 * stepwise migration.
 */
using System;

using UnityEngine;
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerStaffData : ISaveGame
    {
        private PlayerSaveGame playerSaveGame;

        public PlayerStaffData(PlayerSaveGame playerSaveGame)
        {
            this.playerSaveGame = playerSaveGame;
            StaffId = string.Empty;
            XP = 0;
            QualityBonus = 0;
            LastEnergy = 0;
            LastEnergyUpdateTime = 0;
            Status = 0;
        }

        public PlayerStaffData(PlayerSaveGame playerSaveGame, string staffId, int xp = 0, int qualityBonus = 0, float lastEnergy = 0, int lastEnergyUpdateTime = 0, int status = 0)
        {
            this.playerSaveGame = playerSaveGame;
            StaffId = staffId;
            XP = xp;
            QualityBonus = qualityBonus;
            LastEnergy = lastEnergy;
            LastEnergyUpdateTime = lastEnergyUpdateTime;
            Status = status;
        }

        public string StaffId { get; private set; }
        public int XP { get; set; }
        public int QualityBonus { get; set; }
        public float LastEnergy { get; set; }
        public int LastEnergyUpdateTime { get; set; }
        public int Status { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("StaffId"))
            {
                StaffId = data.GetString("StaffId");
            }

            if (data.ContainsKey("XP"))
            {
                XP = data.GetInt("XP").Value;
            }

            if (data.ContainsKey("QualityBonus"))
            {
                QualityBonus = data.GetInt("QualityBonus").Value;
            }

            if (data.ContainsKey("LastEnergy"))
            {
                // LastEnergy is the only float field; it uses GetFloat here and AddFloat in
                // ToData.
                LastEnergy = data.GetFloat("LastEnergy").Value;
            }

            if (data.ContainsKey("LastEnergyUpdateTime"))
            {
                LastEnergyUpdateTime = data.GetInt("LastEnergyUpdateTime").Value;
            }

            if (data.ContainsKey("Status"))
            {
                Status = data.GetInt("Status").Value;
            }

            // Migration runs after all fields are read, so it can overwrite values taken from
            // data.
            ProcessVersion(data, playerSaveGame.Version);
        }

        /// <summary>
        /// Recurses one version at a time until targetVersion. The version 2 step checks for the
        /// keys "Energy" and "LastEnergyUpdate", which ToData does not write. When both exist, it
        /// sets LastEnergyUpdateTime to 1, replacing any value read above. A save at version 3 or
        /// later skips that step.
        /// </summary>
        private void ProcessVersion(IDataObject data, int saveGameVersion)
        {
            if (saveGameVersion < PlayerSaveGame.targetVersion)
            {
                switch (saveGameVersion)
                {
                    case 2:
                        if (data.ContainsKey("Energy") && data.ContainsKey("LastEnergyUpdate"))
                        {
                            LastEnergyUpdateTime = 1;
                        }
                        break;
                }
                saveGameVersion++;
                ProcessVersion(data, saveGameVersion);
            }
        }

        /// <summary>
        /// Keys match the ones LoadData reads, so a round trip keeps every field.
        /// </summary>
        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("StaffId", StaffId);
            data.AddInt("XP", XP);
            data.AddInt("QualityBonus", QualityBonus);
            data.AddFloat("LastEnergy", LastEnergy);
            data.AddInt("LastEnergyUpdateTime", LastEnergyUpdateTime);
            data.AddInt("Status", Status);

            return data;
        }
    }

}
