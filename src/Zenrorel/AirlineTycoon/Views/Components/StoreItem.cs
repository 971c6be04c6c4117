using System;
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using DG.Tweening;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// A row of the store: one item on sale with its price and the count the player owns.
	/// </summary>
	public class StoreItem : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<StoreItem>
		{
		}

		[Inject] private AirlineTycoonConfig config;

		public Text nameLabel;
		public Text descriptionLabel;
		public Text countLabel;
		public PriceComponent priceComponent;

		public Action<StoreItem> Click;

		public PlayerItemVO Item { get; private set; }

		public void Init(PlayerItemVO vo)
		{
			Item = vo;
			nameLabel.text = vo.Item.Name.ToLocalizedString();
			descriptionLabel.text = vo.Item.Description.ToLocalizedString();
			priceComponent.SetPrice(vo.Item.Cost, config.currencySprites, false);
			countLabel.text = "x" + vo.Quantity;
		}

		/// <summary>
		/// Shows the owned count again after a purchase has added one.
		/// </summary>
		public void Increment()
		{
			countLabel.text = "x" + Item.Quantity;
			DOTween.Kill(countLabel.transform);
			countLabel.transform.localScale = Vector3.one;
			countLabel.transform.DOScale(1.2f, 0.1f).SetLoops(2, LoopType.Yoyo);
		}

		public void OnClick()
		{
			if (Click != null)
				Click(this);
		}
	}
}
