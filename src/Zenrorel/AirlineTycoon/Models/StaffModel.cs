/*
 * Stores staff entries by DataModel's rules, adding no behaviour of its own.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class StaffModel : DataModel<StaffVO>
    {
        public StaffModel() : base()
        {
        }

    }
}
