/*
 * Stores achievement value objects by id, using only DataModel's generic behaviour.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class AchievementModel : DataModel<AchievementVO>
    {
        public AchievementModel() : base()
        {
        }

    }
}
