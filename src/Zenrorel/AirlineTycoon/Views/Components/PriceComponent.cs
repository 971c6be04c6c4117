/*
 * Shows one price: the first non-zero entry of a cost list, with the sprite of that entry's
 * currency. Both overloads work identically for int and float costs.
 */
using Zendenor.Core;
using Zenrorel.AirlineTycoon.Configs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class PriceComponent : ZendenorBaseMonoBehaviour 
	{
		public Text PriceLabel;
		public Image PriceIcon;

		public void SetPrice (IList<int> cost, Sprite[] currencySprites, bool canBeFree = true)
		{
			int count = cost.Count;

			// Default used when every entry is zero. With `canBeFree` it shows the localized label
			// with sprite 1; otherwise it shows "0" and keeps the current icon.
			if(canBeFree) {
				PriceLabel.text = "ATM_GENERAL_UI_6".ToLocalizedString();
				PriceIcon.sprite = currencySprites[1];
			} else
				PriceLabel.text = "0";

			// The cost index is also the currency sprite index. For example, {0, 250} shows 250
			// with `currencySprites[1]`. The array needs at least as many sprites as cost entries.
			for(int i = 0; i < count; i++) {
				if(cost[i] != 0) {
					PriceLabel.text = cost[i].ToFormattedPrice();
					PriceIcon.sprite = currencySprites[i];
					PriceIcon.SetNativeSize();
					break;
				} 
			}
		}

		public void SetPrice (IList<float> cost, Sprite[] currencySprites, bool canBeFree = true)
		{
			int count = cost.Count;
			
			if(canBeFree) {
				PriceLabel.text = "ATM_GENERAL_UI_6".ToLocalizedString();
				PriceIcon.sprite = currencySprites[1];
			} else
				PriceLabel.text = "0";
				
			for(int i = 0; i < count; i++) {
				if(cost[i] != 0f) {
					PriceLabel.text = cost[i].ToFormattedPrice();
					PriceIcon.sprite = currencySprites[i];
					PriceIcon.SetNativeSize();
					break;
				} 
			}
		}
	}


}
