using System;
using System.Collections.Generic;

namespace Zendenor.Services
{
	/// <summary>
	/// The platform store: the catalogue keyed by product id, and purchases.
	/// </summary>
	public interface IProductShopManager
	{
		IDictionary<string, ProductVO> ProductList { get; }
		void Load(IList<ProductVO> list);
		void Purchase(string id, Action<ProductPurchaseResultVO> callback);
	}
}
