/*
 * Converts a friend entry between IDataObject and FriendVO. LoadFriendsResponseVOSerializer reuses
 * it for each element of the Friends list.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class FriendVOSerializer : IDataSerializer<FriendVO>
   {
      public FriendVOSerializer(){}
        
      public FriendVO Serialize( IDataObject data )
      {
         FriendVO tmpVO = new FriendVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Name = data.GetString("Name");
         // OS is stored as the integer value of UnityEngine.RuntimePlatform. When the key is
         // absent, it becomes 0 cast to that enum.
         tmpVO.OS = (UnityEngine.RuntimePlatform) (!data.GetInt("OS").HasValue ? 0 : data.GetInt("OS").Value);
         tmpVO.SocialId = data.GetString("SocialId");
         // LastConnectionTime is read with GetInt, so it holds a 32-bit value and defaults to 0
         // when missing.
         tmpVO.LastConnectionTime = !data.GetInt("LastConnectionTime").HasValue ? 0 : data.GetInt("LastConnectionTime").Value;
         tmpVO.Status = (Configs.FriendStatus) (!data.GetInt("Status").HasValue ? 0 : data.GetInt("Status").Value);

         return tmpVO;
      }
        
      public IDataObject Deserialize( FriendVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Name", data.Name);
         tmpDataObject.AddInt("OS", (int)data.OS);
         tmpDataObject.AddString("SocialId", data.SocialId);
         tmpDataObject.AddInt("LastConnectionTime", data.LastConnectionTime);
         // Both enums are written back as ints to match the casts in Serialize.
         tmpDataObject.AddInt("Status", (int)data.Status);

         return tmpDataObject;
      }
   }
}
