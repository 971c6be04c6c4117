/*
 * Stores the player's resource amounts as one integer list under the key "Resources".
 */
using System.Collections.Generic;

using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerResourcesData : ISaveGame
    {
        public PlayerResourcesData()
        {
            // Capacity 2 reserves space, but the list starts empty.
            Resources = new List<int>(2);
        }

        public PlayerResourcesData(IList<int> resources)
        {
            Resources = resources;
        }

        public IList<int> Resources { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("Resources"))
            {
                // The loaded list replaces the current one instead of being merged into it.
                Resources = data.GetIntList("Resources");
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();
            data.AddIntList("Resources", Resources);
            return data;
        }
    }
}
