/*
 * Maps the friends request, which carries no fields. Serialize returns an empty
 * LoadFriendsRequestVO and Deserialize returns an empty DataObject, and both ignore their
 * arguments.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class LoadFriendsRequestVOSerializer : IDataSerializer<LoadFriendsRequestVO>
   {
      public LoadFriendsRequestVOSerializer(){}
        
      public LoadFriendsRequestVO Serialize( IDataObject data )
      {
         LoadFriendsRequestVO tmpVO = new LoadFriendsRequestVO();
    

         return tmpVO;
      }
        
      public IDataObject Deserialize( LoadFriendsRequestVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         return tmpDataObject;
      }
   }
}
