/*
 * Carries a single promo code string between a ClaimPromoCodeRequestVO and its backend data
 * object. Serialize reads the lowercase key code and Deserialize writes it, so the casing must
 * stay identical in both methods.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class ClaimPromoCodeRequestVOSerializer : IDataSerializer<ClaimPromoCodeRequestVO>
   {
      public ClaimPromoCodeRequestVOSerializer(){}
        
      public ClaimPromoCodeRequestVO Serialize( IDataObject data )
      {
         ClaimPromoCodeRequestVO tmpVO = new ClaimPromoCodeRequestVO();
    
         tmpVO.code = data.GetString("code");

         return tmpVO;
      }
        
      public IDataObject Deserialize( ClaimPromoCodeRequestVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("code", data.code);

         return tmpDataObject;
      }
   }
}
