/*
 * Stores quest templates by DataModel's rules, adding no behaviour of its own.
 */
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class QuestModel : DataModel<QuestTemplateVO>
    {
        public QuestModel() : base()
        {
        }

    }
}
