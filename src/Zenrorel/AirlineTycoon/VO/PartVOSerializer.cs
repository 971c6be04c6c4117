/*
 * Maps a part definition between IDataObject and PartVO using the keys Id, Description and
 * Category. Id and Description are strings taken as returned, a missing Category reads as 0, and
 * Deserialize always writes all three keys.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class PartVOSerializer : IDataSerializer<PartVO>
   {
      public PartVOSerializer(){}
        
      public PartVO Serialize( IDataObject data )
      {
         PartVO tmpVO = new PartVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Description = data.GetString("Description");
         tmpVO.Category = !data.GetInt("Category").HasValue ? 0 : data.GetInt("Category").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( PartVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Description", data.Description);
         tmpDataObject.AddInt("Category", data.Category);

         return tmpDataObject;
      }
   }
}
