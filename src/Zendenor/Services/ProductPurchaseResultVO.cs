/*
 * Carries the outcome of one purchase to the callback given to IProductShopManager.Purchase, as a
 * record that can't be changed.
 */
namespace Zendenor.Services
{
	/// <summary>
	/// The outcome of a purchase, with what the store returned for it.
	/// </summary>
	public class ProductPurchaseResultVO
	{
		/// <summary>
		/// Every property is set once here, and the private setters keep the record unchanged
		/// afterwards. Price is a decimal, so store amounts keep exact decimal fractions.
		/// </summary>
		public ProductPurchaseResultVO(bool success, string productId, string message, string transactionId, string receipt, decimal price, string currency, string signature, string storeProductId, string signedData)
		{
			Success = success;
			ProductId = productId;
			Receipt = receipt;
			Price = price;
			Currency = currency;
			Signature = signature;
			StoreProductId = storeProductId;
			SignedData = signedData;
		}

		public bool Success { get; private set; }
		public string ProductId { get; private set; }
		public string Receipt { get; private set; }
		public decimal Price { get; private set; }
		public string Currency { get; private set; }
		public string Signature { get; private set; }
		public string StoreProductId { get; private set; }
		public string SignedData { get; private set; }
	}
}
