/*
 * Converts the friends response by walking the Friends list and running each element through
 * FriendVOSerializer, in both directions, keeping the list order.
 */
using System.Collections;
using System.Collections.Generic;
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class LoadFriendsResponseVOSerializer : IDataSerializer<LoadFriendsResponseVO>
   {
      public LoadFriendsResponseVOSerializer(){}
        
      public LoadFriendsResponseVO Serialize( IDataObject data )
      {
         LoadFriendsResponseVO tmpVO = new LoadFriendsResponseVO();
    
         IList<IDataObject> list = data.GetDataObjectList("Friends");
         IList<FriendVO> FriendsList = new List<FriendVO>();
         // The list from GetDataObjectList is used without a null check, so the data must contain
         // a Friends list. Its count is cached in iLen before the loop.
         for (int i = 0, iLen = list.Count; i < iLen; i++)
            FriendsList.Add(new FriendVOSerializer().Serialize(list[i]));
         tmpVO.Friends = FriendsList;

         return tmpVO;
      }
        
      public IDataObject Deserialize( LoadFriendsResponseVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         IList<IDataObject> FriendsList = new List<IDataObject>();
         // data.Friends is likewise dereferenced directly and must be non-null.
         for (int i = 0, iLen = data.Friends.Count; i < iLen; i++)
            FriendsList.Add(new FriendVOSerializer().Deserialize(data.Friends[i]));
         tmpDataObject.AddDataObjectList("Friends", FriendsList);

         return tmpDataObject;
      }
   }
}
