/*
 * Stores facility value objects and looks them up by facility type and level, comparing the enum's
 * integer value with each object's Type.
 */
using System;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Models
{
    public class FacilityModel : DataModel<FacilityVO>
    {
        public FacilityModel() : base()
        {
        }

        /// <summary>
        /// Returns the first match in dictionary order, and throws when no facility of that type
        /// has that level.
        /// </summary>
        public FacilityVO GetFacilityByLevel(FacilityType facilityType, int level)
        {
            foreach (KeyValuePair<string, FacilityVO> item in valueObjects)
            {
                if(item.Value.Type == (int)facilityType && item.Value.Level == level)
                {
                    return item.Value;
                }
            }
            throw new Exception("Unknown level");
        }

        /// <summary>
        /// Returns 0 when no facility of the type exists; for example, levels 1, 2 and 3 give 3.
        /// </summary>
        public int GetMaxLevel(FacilityType facilityType)
        {
            int maxLevel = 0;
            foreach (KeyValuePair<string, FacilityVO> item in valueObjects)
            {
                if (item.Value.Type == (int)facilityType)
                {
                    if (item.Value.Level > maxLevel)
                    {
                        maxLevel = item.Value.Level;
                    }
                }
            }
            return maxLevel;
        }
    }
}
