/*
 * Stores item value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class ItemModel : DataModel<ItemVO>
    {
        public ItemModel() : base()
        {
        }

    }
}
