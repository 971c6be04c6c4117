/*
 * Copies an Id and two int lists between a data object and an AdRewardVO. The lists are passed
 * through as returned, without conversion.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AdRewardVOSerializer : IDataSerializer<AdRewardVO>
    {
        public AdRewardVO Serialize(IDataObject data)
        {
            AdRewardVO vo = new AdRewardVO();
            vo.Id = data.GetString("Id");
            vo.SCBracket = data.GetIntList("SCBracket");
            vo.HCBracket = data.GetIntList("HCBracket");

            return vo;
        }

        public IDataObject Deserialize(AdRewardVO data)
        {
            IDataObject obj = new DataObject();
            obj.AddString("Id", data.Id);
            obj.AddIntList("SCBracket", data.SCBracket);
            obj.AddIntList("HCBracket", data.HCBracket);
            
            return obj;
        }
    }
}
