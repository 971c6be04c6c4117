/*
 * Stores crew value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class CrewModel : DataModel<CrewVO>
    {
        public CrewModel() : base()
        {
        }

    }
}
