/*
 * Stores part value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class PartModel : DataModel<PartVO>
    {
        public PartModel() : base()
        {
        }

    }
}
