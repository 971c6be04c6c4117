/*
 * Carries the chosen user name between a SetUserNameRequestVO and its data object under the key
 * UserName. Serialize and Deserialize must use that same key string for the value to survive a
 * round trip.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class SetUserNameRequestVOSerializer : IDataSerializer<SetUserNameRequestVO>
   {
      public SetUserNameRequestVOSerializer(){}
        
      public SetUserNameRequestVO Serialize( IDataObject data )
      {
         SetUserNameRequestVO tmpVO = new SetUserNameRequestVO();
    
         tmpVO.UserName = data.GetString("UserName");

         return tmpVO;
      }
        
      public IDataObject Deserialize( SetUserNameRequestVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("UserName", data.UserName);

         return tmpDataObject;
      }
   }
}
