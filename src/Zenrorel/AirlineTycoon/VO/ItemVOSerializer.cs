/*
 * Converts a store item definition between IDataObject and ItemVO. Serialize fills a new VO from
 * thirteen keyed entries and Deserialize writes the same keys back, so both methods must change
 * together when ItemVO gains or loses a field.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class ItemVOSerializer : IDataSerializer<ItemVO>
   {
      public ItemVOSerializer(){}
        
      public ItemVO Serialize( IDataObject data )
      {
         ItemVO tmpVO = new ItemVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Name = data.GetString("Name");
         tmpVO.Description = data.GetString("Description");
         // Cost, Targets, QualityBracket, XPBracket and EnergyBracket are int lists taken as
         // returned, with no fallback or length check.
         tmpVO.Cost = data.GetIntList("Cost");
         tmpVO.Targets = data.GetIntList("Targets");
         tmpVO.QualityBracket = data.GetIntList("QualityBracket");
         tmpVO.TimerBonus = !data.GetInt("TimerBonus").HasValue ? 0 : data.GetInt("TimerBonus").Value;
         tmpVO.UnlockAfterLevel = !data.GetInt("UnlockAfterLevel").HasValue ? 0 : data.GetInt("UnlockAfterLevel").Value;
         tmpVO.XPBracket = data.GetIntList("XPBracket");
         tmpVO.EnergyBracket = data.GetIntList("EnergyBracket");
         // Enabled uses the reverse form of the null check but follows the same rule. A missing
         // boolean reads as false, so an item without the key ends up with Enabled false.
         tmpVO.Enabled = data.GetBoolean("Enabled").HasValue ? data.GetBoolean("Enabled").Value : false;
         tmpVO.StoreCategory = !data.GetInt("StoreCategory").HasValue ? 0 : data.GetInt("StoreCategory").Value;
         tmpVO.PopularityBonus = !data.GetInt("PopularityBonus").HasValue ? 0 : data.GetInt("PopularityBonus").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( ItemVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Name", data.Name);
         tmpDataObject.AddString("Description", data.Description);
         tmpDataObject.AddIntList("Cost", data.Cost);
         tmpDataObject.AddIntList("Targets", data.Targets);
         tmpDataObject.AddIntList("QualityBracket", data.QualityBracket);
         tmpDataObject.AddInt("TimerBonus", data.TimerBonus);
         tmpDataObject.AddInt("UnlockAfterLevel", data.UnlockAfterLevel);
         tmpDataObject.AddIntList("XPBracket", data.XPBracket);
         tmpDataObject.AddIntList("EnergyBracket", data.EnergyBracket);
         // Enabled is always written, so a VO read from data that lacked the key comes back out
         // with an explicit false.
         tmpDataObject.AddBoolean("Enabled", data.Enabled);
         tmpDataObject.AddInt("StoreCategory", data.StoreCategory);
         tmpDataObject.AddInt("PopularityBonus", data.PopularityBonus);

         return tmpDataObject;
      }
   }
}
