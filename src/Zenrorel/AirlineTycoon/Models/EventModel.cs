/*
 * Stores event value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class EventModel : DataModel<EventVO>
    {
        public EventModel() : base()
        {
        }

    }
}
