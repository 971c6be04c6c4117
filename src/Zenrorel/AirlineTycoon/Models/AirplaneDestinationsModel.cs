/*
 * Stores player airplane destination value objects by id, using only DataModel's generic
 * behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class AirplaneDestinationsModel : DataModel<PlayerAirplaneDestinationsVO>
    {
        public AirplaneDestinationsModel() : base()
        {
        }

    }
}
