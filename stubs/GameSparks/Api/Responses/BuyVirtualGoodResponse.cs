// Stand-in for the GameSparks client SDK (GameSparks.Api.Responses.BuyVirtualGoodResponse): the goods a valid receipt bought (never any here).
using System.Collections.Generic;
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	public class BuyVirtualGoodResponse : GSTypedResponse
	{
		public BuyVirtualGoodResponse(GSData response) : base(response)
		{
		}

		// Null when the receipt was refused.
		public IList<object> BoughtItems
		{
			get { return response.BaseData.ContainsKey("boughtItems") ? (IList<object>)response.BaseData["boughtItems"] : null; }
		}
	}
}
