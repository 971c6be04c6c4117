/*
 * Maps a quest template between IDataObject and QuestTemplateVO, with Serialize and Deserialize
 * using identical keys and types.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class QuestTemplateVOSerializer : IDataSerializer<QuestTemplateVO>
   {
      public QuestTemplateVOSerializer(){}
        
      public QuestTemplateVO Serialize( IDataObject data )
      {
         QuestTemplateVO tmpVO = new QuestTemplateVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Description = data.GetString("Description");
         // ValuesBracket, SCRewardBracket and HCRewardBracket are lists of strings, not ints, and
         // pass through unparsed in both directions.
         tmpVO.ValuesBracket = data.GetStringList("ValuesBracket");
         // Behaviour, Operator and ValueType are stored as plain ints rather than enums. Each
         // becomes 0 when its key is absent, and Deserialize then writes that as an explicit 0.
         tmpVO.Behaviour = !data.GetInt("Behaviour").HasValue ? 0 : data.GetInt("Behaviour").Value;
         tmpVO.Operator = !data.GetInt("Operator").HasValue ? 0 : data.GetInt("Operator").Value;
         tmpVO.ValueType = !data.GetInt("ValueType").HasValue ? 0 : data.GetInt("ValueType").Value;
         tmpVO.SCRewardBracket = data.GetStringList("SCRewardBracket");
         tmpVO.HCRewardBracket = data.GetStringList("HCRewardBracket");

         return tmpVO;
      }
        
      public IDataObject Deserialize( QuestTemplateVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Description", data.Description);
         tmpDataObject.AddStringList("ValuesBracket", data.ValuesBracket);
         tmpDataObject.AddInt("Behaviour", data.Behaviour);
         tmpDataObject.AddInt("Operator", data.Operator);
         tmpDataObject.AddInt("ValueType", data.ValueType);
         // The two reward brackets are written with AddStringList to match how Serialize reads
         // them.
         tmpDataObject.AddStringList("SCRewardBracket", data.SCRewardBracket);
         tmpDataObject.AddStringList("HCRewardBracket", data.HCRewardBracket);

         return tmpDataObject;
      }
   }
}
