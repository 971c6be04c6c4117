using System;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// A row of the friends panel: a referred friend (or a free slot) and the reward of its slot.
	/// </summary>
	public class FriendListItem : EnhancedScrollerCellView
	{
		public class Factory : GameObjectFactory<FriendListItem>
		{
		}

		[Inject] private AirlineTycoonConfig config;

		public Text nameLabel;
		public PriceComponent rewardPrice;
		public GameObject claimButton;
		public GameObject claimedLabel;

		public Action<FriendListItem> Click;

		public FriendVO data;

		public void SetData(FriendVO vo)
		{
			data = vo;
			nameLabel.text = vo.Name;
			rewardPrice.SetPrice(vo.Referral.CurrencyReward, config.currencySprites, false);
			claimButton.SetActive(vo.Status == FriendStatus.Pending);
			claimedLabel.SetActive(vo.Status == FriendStatus.Claimed);
		}

		public void OnClick()
		{
			if (Click != null)
				Click(this);
		}
	}
}
