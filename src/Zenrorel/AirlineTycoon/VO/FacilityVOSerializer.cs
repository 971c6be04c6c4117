/*
 * Maps a facility definition between IDataObject and FacilityVO. Serialize and Deserialize use the
 * same six keys, so a VO written out and read back keeps every value, except that absent scalar
 * keys are read as 0.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class FacilityVOSerializer : IDataSerializer<FacilityVO>
   {
      public FacilityVOSerializer(){}
        
      public FacilityVO Serialize( IDataObject data )
      {
         FacilityVO tmpVO = new FacilityVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Type = !data.GetInt("Type").HasValue ? 0 : data.GetInt("Type").Value;
         tmpVO.Level = !data.GetInt("Level").HasValue ? 0 : data.GetInt("Level").Value;
         // Cost is an int list and is kept exactly as the data object returns it. Absent Type,
         // Level, Capacity and UpgradeTime all read as 0.
         tmpVO.Cost = data.GetIntList("Cost");
         tmpVO.Capacity = !data.GetInt("Capacity").HasValue ? 0 : data.GetInt("Capacity").Value;
         tmpVO.UpgradeTime = !data.GetInt("UpgradeTime").HasValue ? 0 : data.GetInt("UpgradeTime").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( FacilityVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddInt("Type", data.Type);
         tmpDataObject.AddInt("Level", data.Level);
         tmpDataObject.AddIntList("Cost", data.Cost);
         tmpDataObject.AddInt("Capacity", data.Capacity);
         tmpDataObject.AddInt("UpgradeTime", data.UpgradeTime);

         return tmpDataObject;
      }
   }
}
