/*
 * Wraps a single nested "Friend" object, which FriendVOSerializer converts in both directions. A
 * new FriendVOSerializer is created for each call.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AddFriendResponseVOSerializer : IDataSerializer<AddFriendResponseVO>
    {
        public AddFriendResponseVO Serialize(IDataObject data)
        {
            AddFriendResponseVO vo = new AddFriendResponseVO();
            
            vo.Friend = new FriendVOSerializer().Serialize(data.GetDataObject("Friend"));

            return vo;
        }

        public IDataObject Deserialize(AddFriendResponseVO data)
        {
            IDataObject obj = new DataObject();

            obj.AddDataObject("Friend", new FriendVOSerializer().Deserialize(data.Friend));

            return obj;
        }
    }
}
