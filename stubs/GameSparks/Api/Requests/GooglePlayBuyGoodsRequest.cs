// Stand-in for the GameSparks client SDK (GameSparks.Api.Requests.GooglePlayBuyGoodsRequest): a store receipt for the server to check; the local server finds none valid.
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
	public class GooglePlayBuyGoodsRequest : GSTypedRequest<GooglePlayBuyGoodsRequest, BuyVirtualGoodResponse>
	{
		public GooglePlayBuyGoodsRequest() : base(".GooglePlayBuyGoodsRequest")
		{
		}

		protected override BuyVirtualGoodResponse Wrap(GSData response)
		{
			return new BuyVirtualGoodResponse(response);
		}

		public GooglePlayBuyGoodsRequest SetSignature(string signature)
		{
			request["signature"] = signature;
			return this;
		}

		public GooglePlayBuyGoodsRequest SetSignedData(string signedData)
		{
			request["signedData"] = signedData;
			return this;
		}
	}
}
