/*
 * Converts a referral record, made of an Id string and a CurrencyReward int list, between
 * IDataObject and ReferralVO. Neither field gets a fallback, so each is assigned as the data
 * object returns it and is written back unchanged.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class ReferralVOSerializer : IDataSerializer<ReferralVO>
   {
      public ReferralVOSerializer(){}
        
      public ReferralVO Serialize( IDataObject data )
      {
         ReferralVO tmpVO = new ReferralVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.CurrencyReward = data.GetIntList("CurrencyReward");

         return tmpVO;
      }
        
      public IDataObject Deserialize( ReferralVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddIntList("CurrencyReward", data.CurrencyReward);

         return tmpDataObject;
      }
   }
}
