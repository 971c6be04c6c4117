/*
 * Stores referral entries by DataModel's rules, adding no behaviour of its own.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class ReferralModel : DataModel<ReferralVO>
    {
        public ReferralModel() : base()
        {
        }

    }
}
