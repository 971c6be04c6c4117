/*
 * Converts event definitions between the backend IDataObject and EventVO, reading and writing five
 * fixed keys.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class EventVOSerializer : IDataSerializer<EventVO>
   {
      public EventVOSerializer(){}
        
      public EventVO Serialize( IDataObject data )
      {
         EventVO tmpVO = new EventVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.ThemePrefabId = !data.GetInt("ThemePrefabId").HasValue ? 0 : data.GetInt("ThemePrefabId").Value;
         tmpVO.Description = data.GetString("Description");
         tmpVO.Duration = !data.GetInt("Duration").HasValue ? 0 : data.GetInt("Duration").Value;
         // Type travels as a plain int. A missing key becomes 0 and is cast to Configs.EventType,
         // and the cast does not check that the int is a defined member of the enum.
         tmpVO.Type = (Configs.EventType) (!data.GetInt("Type").HasValue ? 0 : data.GetInt("Type").Value);

         return tmpVO;
      }
        
      public IDataObject Deserialize( EventVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddInt("ThemePrefabId", data.ThemePrefabId);
         tmpDataObject.AddString("Description", data.Description);
         tmpDataObject.AddInt("Duration", data.Duration);
         // Writing the enum's underlying int keeps the form that Serialize casts back from.
         tmpDataObject.AddInt("Type", (int)data.Type);

         return tmpDataObject;
      }
   }
}
