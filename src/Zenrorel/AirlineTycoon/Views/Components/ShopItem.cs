/*
 * Fills one in-app shop row from a ProductVO and reports taps through Click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using Zendenor.Services;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// A pack of the in-app shop: its name, the currency it gives and the store's price.
	/// </summary>
	public class ShopItem : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<ShopItem>
		{
		}

		public Text nameLabel;
		public Text amountLabel;
		public Text priceLabel;
		public Text bonusLabel;
		public GameObject popularBadge;
		public GameObject bestValueBadge;

		public Action<ShopItem> Click;

		public ProductVO Data { get; private set; }

		public void Init(ProductVO vo)
		{
			Data = vo;
			nameLabel.text = vo.Name.ToLocalizedString();
			// Only the first reward is shown as the amount.
			amountLabel.text = vo.Rewards[0].ToFormattedPrice();
			// Falls back to the raw cost followed by the currency code when the store gave no
			// localized price.
			priceLabel.text = string.IsNullOrEmpty(vo.LocalizedCost) ? vo.Cost + " " + vo.CurrencyCode : vo.LocalizedCost;
			// The label is hidden when BonusPercent is 0 or less, but its text is still set, e.g.
			// "+0%".
			bonusLabel.gameObject.SetActive(vo.BonusPercent > 0);
			bonusLabel.text = "+" + vo.BonusPercent + "%";
			popularBadge.SetActive(vo.IsPopular);
			bestValueBadge.SetActive(vo.IsBestValue);
		}

		public void OnClick()
		{
			if (Click != null)
				Click(this);
		}
	}
}
