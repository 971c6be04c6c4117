/*
 * Wraps a PromoCodeVO inside the response under the key PromoCode and hands the inner conversion
 * to PromoCodeVOSerializer in both directions.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class ClaimPromoCodeResponseVOSerializer : IDataSerializer<ClaimPromoCodeResponseVO>
   {
      public ClaimPromoCodeResponseVOSerializer(){}
        
      public ClaimPromoCodeResponseVO Serialize( IDataObject data )
      {
         ClaimPromoCodeResponseVO tmpVO = new ClaimPromoCodeResponseVO();
    
         // The inner serializer receives whatever GetDataObject returns for PromoCode, with no
         // check here for an absent entry.
         tmpVO.PromoCode = new PromoCodeVOSerializer().Serialize(data.GetDataObject("PromoCode"));

         return tmpVO;
      }
        
      public IDataObject Deserialize( ClaimPromoCodeResponseVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddDataObject("PromoCode", new PromoCodeVOSerializer().Deserialize(data.PromoCode));

         return tmpDataObject;
      }
   }
}
