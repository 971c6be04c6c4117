/*
 * A list entry for one player item, showing its name, description, icon and a count capped at
 * "99+". Init stores the target and item, then calls Refresh, which picks between the default and
 * disabled button and reloads the count. Decrement lowers only that local count and plays an icon
 * pulse with particles. OnClick reports the entry only while the count is above zero.
 */
using System;
using UnityEngine;
using Zendenor.Core;
using DG.Tweening;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenject;


namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class BoostListItem : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<BoostListItem> {
		}

		public GameObject defaultButton;
		public GameObject disabledButton;

		public Text NameLabel;
		public Text DescriptionLabel;
		public Text CountLabel;
		public Image Icon;

		public Action<BoostListItem> Click;

		[Inject]
		private HUDMediator hud;

		[Inject]
		private AirlineTycoonConfig config;

		[Inject]
		private Zenrorel.AirlineTycoon.Models.PlayerModel playerModel;

		/// <summary>
		/// A local copy of PlayerItem.Quantity. Decrement changes only this copy, and Refresh
		/// reloads it.
		/// </summary>
		int quantity;
		ItemTarget itemTarget;

		public VO.PlayerItemVO PlayerItem { get; private set; }

        public void OnClick()
        {

            if (Click != null && quantity > 0)
            {
                Click(this);
            }
        }

		public void Decrement()
		{
			DOTween.Kill (Icon.transform);
			Icon.transform.localScale = Vector3.one;
			// Two yoyo loops scale the icon up to 1.1 and back down to the scale just reset.
			Icon.transform.DOScale (1.1f, 0.1f).SetLoops (2, LoopType.Yoyo);
			hud.PlayGenericParticles (Icon.transform.position);
			quantity--;
			// The clamp keeps the label from showing a negative count.
			if (quantity < 0)
				quantity = 0;
			
			if (quantity > 99) {
				CountLabel.text = "99+";
			} else {
				CountLabel.text = quantity.ToString();
			}

		}

		public void Init(ItemTarget itemTarget, VO.PlayerItemVO vo)
        {
			this.itemTarget = itemTarget;
            PlayerItem = vo;
            Refresh();
        }

		public void Refresh(){

		
			switch (itemTarget) {
			case ItemTarget.Staff:
				var staff = playerModel.SelectedStaff;
				// For staff: an item with a two-value XP bracket is disabled once the selected
				// staff is at max level. A two-value energy bracket is always enabled. Any other
				// item throws.
				if (PlayerItem.Item.XPBracket.Count == 2) {
					if (staff.IsMaxLevel) {
						defaultButton.SetActive (false);
						disabledButton.SetActive (true);
					} else {
						defaultButton.SetActive (true);
						disabledButton.SetActive (false);
					}
				}
				else if (PlayerItem.Item.EnergyBracket.Count == 2) {

						defaultButton.SetActive (true);
				disabledButton.SetActive (false);
				}
				else
				{
                    throw new Exception("Bracket values error");
				}

                

				break;
			    default:

				defaultButton.SetActive (true);
				disabledButton.SetActive (false);
				break;
			}
            quantity = PlayerItem.Quantity;
            if (quantity > 99)
            {
                CountLabel.text = "99+";
            }
            else
            {
                CountLabel.text = quantity.ToString();
            }
            NameLabel.text = PlayerItem.Item.Name.ToLocalizedString();
            DescriptionLabel.text = PlayerItem.Item.Description.ToLocalizedString();

            // The item Id is parsed as the index into the items sprite array.
            Icon.sprite = config.itemsSprites[int.Parse(PlayerItem.Item.Id)];
		}

	}
}
