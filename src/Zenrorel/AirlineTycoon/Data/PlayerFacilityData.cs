/*
 * Holds the state of three player facilities: office, map and hangar. Each has a level plus
 * upgrade start, end and bonus times, and the class converts them to and from an IDataObject. Keys
 * match the property names, and ToData writes all twelve, so a round trip keeps every value.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerFacilityData : ISaveGame
    {
        /// <summary>
        /// Levels start at 1 and all upgrade times at 0; these are the values a save lacking a key
        /// keeps.
        /// </summary>
        public PlayerFacilityData()
        {
            OfficeLevel = 1;
            MapLevel = 1;
            HangarLevel = 1;

            OfficeUpgradeStartTime = 0;
            OfficeUpgradeEndTime = 0;
            OfficeUpgradeBonusTime = 0;

            MapUpgradeStartTime = 0;
            MapUpgradeEndTime = 0;
            MapUpgradeBonusTime = 0;

            HangarUpgradeStartTime = 0;
            HangarUpgradeEndTime = 0;
            HangarUpgradeBonusTime = 0;
        }

        /// <summary>
        /// Upgrade times are plain ints, read with GetInt and written with AddInt.
        /// </summary>
        public int OfficeLevel { get; set; }
        public int OfficeUpgradeStartTime { get; set; }
        public int OfficeUpgradeEndTime { get; set; }
        public int OfficeUpgradeBonusTime { get; set; }

        public int MapLevel { get; set; }
        public int MapUpgradeStartTime { get; set; }
        public int MapUpgradeEndTime { get; set; }
        public int MapUpgradeBonusTime { get; set; }

        public int HangarLevel { get; set; }
        public int HangarUpgradeStartTime { get; set; }
        public int HangarUpgradeEndTime { get; set; }
        public int HangarUpgradeBonusTime { get; set; }

        /// <summary>
        /// Each key overwrites its property only when present, so a save written before a field
        /// existed loads with the constructor default. For example, a missing "HangarLevel" leaves
        /// the hangar at level 1.
        /// </summary>
        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("OfficeLevel"))
            {
                OfficeLevel = data.GetInt("OfficeLevel").Value;
            }

            if (data.ContainsKey("MapLevel"))
            {
                MapLevel = data.GetInt("MapLevel").Value;
            }

            if (data.ContainsKey("HangarLevel"))
            {
                HangarLevel = data.GetInt("HangarLevel").Value;
            }

            // Each key is read independently, so the order of these blocks does not affect the
            // result.
            if (data.ContainsKey("OfficeUpgradeStartTime"))
            {
                OfficeUpgradeStartTime = data.GetInt("OfficeUpgradeStartTime").Value;
            }

            if (data.ContainsKey("OfficeUpgradeEndTime"))
            {
                OfficeUpgradeEndTime = data.GetInt("OfficeUpgradeEndTime").Value;
            }

            if (data.ContainsKey("OfficeUpgradeBonusTime"))
            {
                OfficeUpgradeBonusTime = data.GetInt("OfficeUpgradeBonusTime").Value;
            }

            if (data.ContainsKey("MapUpgradeStartTime"))
            {
                MapUpgradeStartTime = data.GetInt("MapUpgradeStartTime").Value;
            }

            if (data.ContainsKey("MapUpgradeEndTime"))
            {
                MapUpgradeEndTime = data.GetInt("MapUpgradeEndTime").Value;
            }

            if (data.ContainsKey("MapUpgradeBonusTime"))
            {
                MapUpgradeBonusTime = data.GetInt("MapUpgradeBonusTime").Value;
            }

            if (data.ContainsKey("HangarUpgradeStartTime"))
            {
                HangarUpgradeStartTime = data.GetInt("HangarUpgradeStartTime").Value;
            }

            if (data.ContainsKey("HangarUpgradeEndTime"))
            {
                HangarUpgradeEndTime = data.GetInt("HangarUpgradeEndTime").Value;
            }

            if (data.ContainsKey("HangarUpgradeBonusTime"))
            {
                HangarUpgradeBonusTime = data.GetInt("HangarUpgradeBonusTime").Value;
            }
        }

        /// <summary>
        /// Writes levels first, then each facility's three upgrade times; LoadData reads by key, so
        /// this order has no effect on loading.
        /// </summary>
        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddInt("OfficeLevel", OfficeLevel);
            data.AddInt("MapLevel", MapLevel);
            data.AddInt("HangarLevel", HangarLevel);
            data.AddInt("OfficeUpgradeStartTime", OfficeUpgradeStartTime);
            data.AddInt("OfficeUpgradeEndTime", OfficeUpgradeEndTime);
            data.AddInt("OfficeUpgradeBonusTime", OfficeUpgradeBonusTime);
            data.AddInt("MapUpgradeStartTime", MapUpgradeStartTime);
            data.AddInt("MapUpgradeEndTime", MapUpgradeEndTime);
            data.AddInt("MapUpgradeBonusTime", MapUpgradeBonusTime);
            data.AddInt("HangarUpgradeStartTime", HangarUpgradeStartTime);
            data.AddInt("HangarUpgradeEndTime", HangarUpgradeEndTime);
            data.AddInt("HangarUpgradeBonusTime", HangarUpgradeBonusTime);

            return data;
        }
    }
}
