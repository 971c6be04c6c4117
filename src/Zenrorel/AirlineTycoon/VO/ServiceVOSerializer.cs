/*
 * Maps a service definition between IDataObject and ServiceVO under six keys that Serialize and
 * Deserialize share.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class ServiceVOSerializer : IDataSerializer<ServiceVO>
   {
      public ServiceVOSerializer(){}
        
      public ServiceVO Serialize( IDataObject data )
      {
         ServiceVO tmpVO = new ServiceVO();
    
         tmpVO.Id = data.GetString("Id");
         // Type and BaseQuality are plain ints that read as 0 when absent. BaseCost is an int
         // list, and Prefab and Name are strings, all taken as returned.
         tmpVO.Type = !data.GetInt("Type").HasValue ? 0 : data.GetInt("Type").Value;
         tmpVO.BaseQuality = !data.GetInt("BaseQuality").HasValue ? 0 : data.GetInt("BaseQuality").Value;
         tmpVO.BaseCost = data.GetIntList("BaseCost");
         tmpVO.Prefab = data.GetString("Prefab");
         tmpVO.Name = data.GetString("Name");

         return tmpVO;
      }
        
      public IDataObject Deserialize( ServiceVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddInt("Type", data.Type);
         tmpDataObject.AddInt("BaseQuality", data.BaseQuality);
         // BaseCost is written with AddIntList, matching its GetIntList read.
         tmpDataObject.AddIntList("BaseCost", data.BaseCost);
         tmpDataObject.AddString("Prefab", data.Prefab);
         tmpDataObject.AddString("Name", data.Name);

         return tmpDataObject;
      }
   }
}
