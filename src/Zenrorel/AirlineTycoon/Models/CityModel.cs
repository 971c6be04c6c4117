/*
 * Stores cities by id and can filter them by the level that unlocks them.
 */
using Zenrorel.AirlineTycoon.VO;
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.Models
{
    public class CityModel : DataModel<CityVO>
    {
        public CityModel() : base()
        {
        }

        /// <summary>
        /// Matches the level exactly, not at or below it. It searches the copy returned by Get, and
        /// returns an empty list when no city matches.
        /// </summary>
        public IList<CityVO> GetByUnlockLevel(int level)
        {
            IList<CityVO> cities = this.Get();
            IList<CityVO> output = new List<CityVO>();
            int count = cities.Count;
            for (int i = 0; i < count; i++)
            {
                if (cities[i].UnlockAfterLevel == level)
                {
                    output.Add(cities[i]);
                }
            }
            return output;

        }
    }
}
