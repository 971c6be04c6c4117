/*
 * Saves one city id for the player under the key "Id"; LoadData keeps the current id, empty by
 * default, when that key is missing.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerCityData : ISaveGame
    {
        public PlayerCityData()
        {
            CityId = string.Empty;
        }

        public PlayerCityData(string cityId)
        {
            CityId = cityId;
        }

        public string CityId { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("Id"))
            {
                CityId = data.GetString("Id");
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("Id", CityId);

            return data;
        }
    }
}
