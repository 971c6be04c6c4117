/*
 * Copies the single "UniqId" string between a data object and an AuthenticaticationResponseVO, in
 * both directions.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AuthenticaticationResponseVOSerializer : IDataSerializer<AuthenticaticationResponseVO>
    {
        public AuthenticaticationResponseVO Serialize(IDataObject data)
        {
            AuthenticaticationResponseVO vo = new AuthenticaticationResponseVO();
            vo.UniqId = data.GetString("UniqId");
            
            return vo;
        }

        public IDataObject Deserialize(AuthenticaticationResponseVO data)
        {
            IDataObject obj = new DataObject();
            obj.AddString("UniqId", data.UniqId);
            
            return obj;
        }
    }
}
