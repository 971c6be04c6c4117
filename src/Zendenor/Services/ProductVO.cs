/*
 * Describes one product of the catalogue that IProductShopManager.Load receives and ProductList
 * keys by id; everything but LocalizedCost is fixed at construction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor.Services
{
	/// <summary>
	/// A product of the shop with its store ids, rewards and price; LocalizedCost is the store's.
	/// </summary>
	public class ProductVO
	{
		/// <summary>
		/// Consumable is the only product kind declared.
		/// </summary>
		public enum Type
		{
			Consumable
		}

		public ProductVO(string id, string name, string description, IList<int> rewards, Sprite icon, Type productType, string currencyCode, float cost, string iosProductId, string googlePlayProductId, bool isPopular, bool isBestValue, int bonusPercent)
		{
			Id = id;
			Name = name;
			// The list is stored as given, not copied, so later changes the caller makes to it
			// show through Rewards.
			Rewards = rewards;
			CurrencyCode = currencyCode;
			Cost = cost;
			IOSInAppPurchaseBundleId = iosProductId;
			GooglePlayProductId = googlePlayProductId;
			IsPopular = isPopular;
			IsBestValue = isBestValue;
			BonusPercent = bonusPercent;
		}

		public string Id { get; private set; }
		public string Name { get; private set; }
		public IList<int> Rewards { get; private set; }
		public string CurrencyCode { get; private set; }
		public float Cost { get; private set; }
		public string IOSInAppPurchaseBundleId { get; private set; }
		public string GooglePlayProductId { get; private set; }
		public bool IsPopular { get; private set; }
		public bool IsBestValue { get; private set; }
		public int BonusPercent { get; private set; }
		/// <summary>
		/// The only public setter, so it can be filled after construction; it stays null until
		/// then.
		/// </summary>
		public string LocalizedCost { get; set; }
	}
}
