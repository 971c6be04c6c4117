/*
 * Request and response types for claiming a promo code: the request carries the code string, the
 * response a PromoCodeVO.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace Zenrorel.AirlineTycoon.VO {
    public class ClaimPromoCodeRequestVO: IServiceRequestVO {
        public string code { get; set; }
    }

    public class ClaimPromoCodeResponseVO: IServiceResponseVO {
		public PromoCodeVO PromoCode { get; set; }
	}
}
