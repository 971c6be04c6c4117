/*
 * Maps the user name response, which carries no fields. Serialize returns an empty
 * SetUserNameResponseVO and Deserialize returns an empty DataObject, whatever the input.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class SetUserNameResponseVOSerializer : IDataSerializer<SetUserNameResponseVO>
   {
      public SetUserNameResponseVOSerializer(){}
        
      public SetUserNameResponseVO Serialize( IDataObject data )
      {
         SetUserNameResponseVO tmpVO = new SetUserNameResponseVO();
    

         return tmpVO;
      }
        
      public IDataObject Deserialize( SetUserNameResponseVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         return tmpDataObject;
      }
   }
}
