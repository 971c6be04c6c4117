/*
 * Stores airplane value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class AirplaneModel : DataModel<AirplaneVO>
    {
        public AirplaneModel() : base()
        {
        }

    }
}
