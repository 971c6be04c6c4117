/*
 * Holds one flight's saved state and converts it to and from an IDataObject keyed by property
 * name. This covers its id, target city, start, end and bonus times, quality tracking, reward
 * list, XP gain and passenger count. PlayerAirplaneData creates and fills one when loading a
 * "Flight" key.
 */
using System;
using System.Collections.Generic;

using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerFlightData : ISaveGame
    {
        public PlayerFlightData()
        {
            // Gives a new GUID id, a null target city and an empty reward list; LoadData then
            // overwrites whatever keys the save holds.
            Id = System.Guid.NewGuid().ToString("N");
            TargetCityId = null;
            StartTime = 0;
            EndTime = 0;
            BonusTime = 0;
            LastQualityUpdate = 0;
            Quality = 0;
            MaxQuality = 0;
            BaseReward = new List<int>();
            XPGain = 0;
            Passengers = 0;
        }

        public PlayerFlightData(string id, string targetCityId, int startTime, int endTime, int bonusTime, int lastQualityUpdate, int baseQuality, int maxQuality, IList<int> baseReward, int xpGain, int passengers)
        {
            // A null or empty id produces a new GUID in "N" format, so a flight has an id after
            // construction.
            if (string.IsNullOrEmpty(id))
            {
                Id = System.Guid.NewGuid().ToString("N");
            }
            else
            {
                Id = id;
            }

            TargetCityId = targetCityId;
            StartTime = startTime;
            EndTime = endTime;
            BonusTime = bonusTime;
            LastQualityUpdate = lastQualityUpdate;
            // The baseQuality argument becomes the current Quality; MaxQuality is set separately.
            Quality = baseQuality;
            MaxQuality = maxQuality;
            // The list is stored by reference, so later changes made by the caller show up in this
            // flight.
            BaseReward = baseReward;
            XPGain = xpGain;
            Passengers = passengers;
        }

        public string Id { get; private set; }
        public string TargetCityId { get; private set; }
        public int StartTime { get; private set; }
        public int EndTime { get; private set; }
        public int BonusTime { get; private set; }
        public int LastQualityUpdate { get; set; }
        public int Quality { get; set; }
        public int MaxQuality { get; set; }
        public IList<int> BaseReward { get; private set; }
        public int XPGain { get; set; }
        public int Passengers { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("Id"))
            {
                Id = data.GetString("Id");
            }

            if (data.ContainsKey("TargetCityId"))
            {
                TargetCityId = data.GetString("TargetCityId");
            }

            if (data.ContainsKey("StartTime"))
            {
                StartTime = data.GetInt("StartTime").Value;
            }

            if (data.ContainsKey("EndTime"))
            {
                EndTime = data.GetInt("EndTime").Value;
            }

            if (data.ContainsKey("BonusTime"))
            {
                BonusTime = data.GetInt("BonusTime").Value;
            }

            if (data.ContainsKey("LastQualityUpdate"))
            {
                LastQualityUpdate = data.GetInt("LastQualityUpdate").Value;
            }

            if (data.ContainsKey("Quality"))
            {
                Quality = data.GetInt("Quality").Value;
            }

            if (data.ContainsKey("MaxQuality"))
            {
                MaxQuality = data.GetInt("MaxQuality").Value;
            }

            if (data.ContainsKey("BaseReward"))
            {
                // The stored reward list replaces the current one rather than being merged into
                // it.
                BaseReward = data.GetIntList("BaseReward");
            }

            if (data.ContainsKey("XPGain"))
            {
                XPGain = data.GetInt("XPGain").Value;
            }

            if (data.ContainsKey("Passengers"))
            {
                Passengers = data.GetInt("Passengers").Value;
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("Id", Id);
            // TargetCityId is written as it stands, which is null for a flight built with the
            // default constructor and not yet loaded.
            data.AddString("TargetCityId", TargetCityId);
            data.AddInt("StartTime", StartTime);
            data.AddInt("EndTime", EndTime);
            data.AddInt("BonusTime", BonusTime);
            data.AddInt("LastQualityUpdate", LastQualityUpdate);
            data.AddInt("Quality", Quality);
            data.AddInt("MaxQuality", MaxQuality);
            // Rewards are saved as an integer list, read back by GetIntList in LoadData.
            data.AddIntList("BaseReward", BaseReward);
            data.AddInt("XPGain", XPGain);
            data.AddInt("Passengers", Passengers);

            return data;
        }
    }
}
