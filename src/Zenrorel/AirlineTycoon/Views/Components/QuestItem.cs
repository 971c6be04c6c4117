/*
 * Fills one quest-panel row from either a quest or an achievement. Both Init overloads set the
 * texts, then pass the shared fields to Refresh. Refresh stores the completed and claimed flags
 * that OnClick checks, so taps do nothing useful before Init has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// A row of the quest panel, for a quest or an achievement: its text, progress and reward. A tap
	/// on a completed row hands it to Click, on an already claimed one to ClaimClick.
	/// </summary>
	public class QuestItem : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<QuestItem>
		{
		}

		/// <summary>
		/// Injected; supplies the currency sprites for the reward price.
		/// </summary>
		[Inject] private AirlineTycoonConfig config;

		public Text titleLabel;
		public Text descriptionLabel;
		public Text progressLabel;
		public Slider progressSlider;
		public PriceComponent priceComponent;
		public GameObject claimButton;
		public GameObject claimedLabel;

		public Action<QuestItem> Click;
		public Action<QuestItem> ClaimClick;

		public PlayerQuestVO Quest { get; private set; }
		public PlayerAchievementVO Achievement { get; private set; }

		bool isCompleted;
		bool isClaimed;

		public void Init(PlayerQuestVO vo)
		{
			Quest = vo;
			// Quests have no title, so the label is cleared for a reused row.
			titleLabel.text = string.Empty;
			// The localized description is a format string: {0} receives the target value and {1}
			// the destination city's localized name.
			descriptionLabel.text = string.Format(vo.QuestTemplateVO.Description.ToLocalizedString(), vo.Value, vo.DestinationCity.City.Name.ToLocalizedString());
			Refresh(vo.Progression, vo.Value, vo.IsCompleted, vo.IsClaimed, vo.Reward);
		}

		public void Init(PlayerAchievementVO vo)
		{
			Achievement = vo;
			titleLabel.text = vo.AchievementVO.Name.ToLocalizedString();
			descriptionLabel.text = vo.AchievementVO.Description.ToLocalizedString();
			Refresh(vo.Progression, vo.Value, vo.IsCompleted, vo.IsClaimed, vo.Reward);
		}

		void Refresh(int progression, int value, bool completed, bool claimed, IList<int> reward)
		{
			isCompleted = completed;
			isClaimed = claimed;
			progressLabel.text = progression + "/" + value;
			// The fraction done, clamped to 0..1, e.g. 3 of 4 gives 0.75; a target of 0 or less
			// shows a full bar.
			progressSlider.value = value > 0 ? Mathf.Clamp01((float)progression / value) : 1f;
			priceComponent.SetPrice(reward, config.currencySprites, false);
			// The claim button shows only after completion and before claiming.
			claimButton.SetActive(completed && !claimed);
			claimedLabel.SetActive(claimed);
		}

		public void OnClick()
		{
			if (isClaimed)
			{
				if (ClaimClick != null)
					ClaimClick(this);
			}
			else if (isCompleted)
			{
				if (Click != null)
					Click(this);
			}
		}
	}
}
