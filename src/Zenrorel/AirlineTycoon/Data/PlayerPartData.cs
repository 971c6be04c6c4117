/*
 * Records the player's count of one part, saved under "PartId" and "Quantity". Keys absent from
 * the data leave the constructor values, an empty id and zero.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerPartData : ISaveGame
    {
        public PlayerPartData()
        {
            PartId = string.Empty;
            Quantity = 0;
        }

        /// <summary>
        /// The count argument is stored as Quantity.
        /// </summary>
        public PlayerPartData(string partId, int count)
        {
            PartId = partId;
            Quantity = count;
        }

        /// <summary>
        /// PartId is set only through a constructor or LoadData.
        /// </summary>
        public string PartId { get; private set; }
        public int Quantity { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("PartId"))
            {
                PartId = data.GetString("PartId");
            }

            if (data.ContainsKey("Quantity"))
            {
                Quantity = data.GetInt("Quantity").Value;
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("PartId", PartId);
            data.AddInt("Quantity", Quantity);

            return data;
        }
    }
}
