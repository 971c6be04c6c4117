/*
 * Both directions produce an empty result: no fields are read or written.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AddFriendRequestVOSerializer : IDataSerializer<AddFriendRequestVO>
    {
        public AddFriendRequestVO Serialize(IDataObject data)
        {
            AddFriendRequestVO vo = new AddFriendRequestVO();

            return vo;
        }

        public IDataObject Deserialize(AddFriendRequestVO data)
        {
            IDataObject obj = new DataObject();

            return obj;
        }
    }
}
