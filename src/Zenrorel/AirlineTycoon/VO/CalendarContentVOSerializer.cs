/*
 * Maps one calendar reward entry between a data object and a CalendarContentVO. Serialize reads
 * each field and Deserialize writes the same keys back. Missing int fields become 0.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class CalendarContentVOSerializer : IDataSerializer<CalendarContentVO>
    {
        public CalendarContentVO Serialize(IDataObject data)
        {
            CalendarContentVO vo = new CalendarContentVO();
            vo.CalendarId = data.GetString("CalendarId");
            vo.Day = data.GetInt("Day") == null ? 0 : data.GetInt("Day").Value;
            // RewardType is stored as an int and cast to the enum. A missing value gives the
            // enum's 0 value, and any other int is cast without a range check.
            vo.RewardType = (Configs.RewardType)(data.GetInt("RewardType") == null ? 0 : data.GetInt("RewardType").Value);
            vo.RewardId = data.GetInt("RewardId") == null ? 0 : data.GetInt("RewardId").Value;
            vo.RewardAmount = data.GetInt("RewardAmount") == null ? 0 : data.GetInt("RewardAmount").Value;

            return vo;
        }

        public IDataObject Deserialize(CalendarContentVO data)
        {
            IDataObject obj = new DataObject();
            obj.AddString("CalendarId", data.CalendarId);
            obj.AddInt("Day", data.Day);
            // The enum is written back as its underlying int, matching what Serialize reads.
            obj.AddInt("RewardType", (int)data.RewardType);
            obj.AddInt("RewardId", data.RewardId);
            obj.AddInt("RewardAmount", data.RewardAmount);

            return obj;
        }
    }
}
