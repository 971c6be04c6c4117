/*
 * Records how many of one item the player holds, saved under "ItemId" and "Quantity". LoadData
 * changes only fields whose keys are present, so a default instance keeps its empty id and zero
 * quantity.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerItemData : ISaveGame
    {
        public PlayerItemData()
        {
            ItemId = string.Empty;
            Quantity = 0;
        }

        public PlayerItemData(string itemId, int quantity)
        {
            ItemId = itemId;
            Quantity = quantity;
        }

        /// <summary>
        /// ItemId is set only by a constructor or LoadData; Quantity stays writable.
        /// </summary>
        public string ItemId { get; private set; }
        public int Quantity { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("ItemId"))
            {
                ItemId = data.GetString("ItemId");
            }

            if (data.ContainsKey("Quantity"))
            {
                Quantity = data.GetInt("Quantity").Value;
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("ItemId", ItemId);
            data.AddInt("Quantity", Quantity);

            return data;
        }
    }
}
