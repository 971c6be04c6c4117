/*
 * Stores ad reward value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class AdRewardModel : DataModel<AdRewardVO>
    {
        public AdRewardModel() : base()
        {
        }

    }
}
