/*
 * Maps achievement definitions between a data object and an AchievementVO. Serialize builds the VO
 * from the data object, and Deserialize writes each VO field back to a new data object under the
 * same key. String fields take whatever GetString returns.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AchievementVOSerializer : IDataSerializer<AchievementVO>
    {
        public AchievementVO Serialize(IDataObject data)
        {
            AchievementVO vo = new AchievementVO();
            vo.Id = data.GetString("Id");
            // A missing int field becomes 0. For example, data without "Operator" gives Operator
            // 0. The same pattern is used for the other int fields.
            vo.Behaviour = data.GetInt("Behaviour") == null ? 0 : data.GetInt("Behaviour").Value;
            vo.Operator = data.GetInt("Operator") == null ? 0 : data.GetInt("Operator").Value;
            vo.GPlayId = data.GetString("GPlayId");
            vo.iOSId = data.GetString("iOSId");
            vo.Value = data.GetInt("Value") == null ? 0 : data.GetInt("Value").Value;
            vo.Name = data.GetString("Name");
            vo.Description = data.GetString("Description");
            vo.SCReward = data.GetInt("SCReward") == null ? 0 : data.GetInt("SCReward").Value;
            vo.HCReward = data.GetInt("HCReward") == null ? 0 : data.GetInt("HCReward").Value;
            
            return vo;
        }

        public IDataObject Deserialize(AchievementVO data)
        {
            IDataObject obj = new DataObject();
            obj.AddString("Id", data.Id);
            obj.AddInt("Behaviour", data.Behaviour);
            obj.AddInt("Operator", data.Operator);
            obj.AddString("GPlayId", data.GPlayId);
            obj.AddString("iOSId", data.iOSId);
            obj.AddInt("Value", data.Value);
            obj.AddString("Name", data.Name);
            obj.AddString("Description", data.Description);
            obj.AddInt("SCReward", data.SCReward);
            obj.AddInt("HCReward", data.HCReward);

            return obj;
        }
    }
}
