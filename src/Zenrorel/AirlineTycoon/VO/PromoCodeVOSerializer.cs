/*
 * Converts a promo code's reward payload, a single int list under Resources, between IDataObject
 * and PromoCodeVO. ClaimPromoCodeResponseVOSerializer calls it for its nested PromoCode object.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class PromoCodeVOSerializer : IDataSerializer<PromoCodeVO>
   {
      public PromoCodeVOSerializer(){}
        
      public PromoCodeVO Serialize( IDataObject data )
      {
         PromoCodeVO tmpVO = new PromoCodeVO();
    
         tmpVO.Resources = data.GetIntList("Resources");

         return tmpVO;
      }
        
      public IDataObject Deserialize( PromoCodeVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddIntList("Resources", data.Resources);

         return tmpDataObject;
      }
   }
}
