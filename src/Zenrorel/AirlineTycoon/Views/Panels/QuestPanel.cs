/*
 * Lists the player's quests, then an achievements title, then achievements, and lets the player
 * claim rewards while a countdown runs. Activate builds the list and subscribes to the per-second
 * tick, and Deactivate destroys the items and unsubscribes. Each claim plays a currency particle
 * effect, updates the model and rebuilds the whole list from scratch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Managers;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Events;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class QuestPanel : BasePanel
	{
		public Text timerLabel;
		public Transform content;
		public GameObject achivementsTitle;

		[Inject]
		private HUDMediator hud;
		[Inject]
		private AirlineTycoonConfig config;
		[Inject]
		private PlayerModel playerModel;
		[Inject]
		protected EventsManager eventsManager;
		[Inject]
		private TimeManager timeManager;

		[Inject]
		private QuestItem.Factory itemFactory;

		private IList<QuestItem> questItems;

		public override void Activate()
		{
			RefreshView();
			timeManager.SecondElapsed += OnTick;
			// Called once directly so the timer label is filled before the first tick arrives.
			OnTick();
		}

		void OnTick()
		{
			int globalRemTime = playerModel.GlobalGenerationRemainingTime;
			timerLabel.text = string.Format("ATM_GENERAL_PANEL_183".ToLocalizedString(), AirlineTycoonExtensions.ToTimeString(globalRemTime, false));
			if (globalRemTime <= 0)
			{
				// When the global generation time runs out, the panel asks to be closed through a
				// CLOSE_POPUP broadcast.
				Close();
			}
		}

		public override void Deactivate()
		{
			Clean();
			timeManager.SecondElapsed -= OnTick;
		}

		void Clean()
		{
			if (questItems != null)
			{
				for (int i = 0; i < questItems.Count; i++)
				{
					// Both click handlers are removed because each item carries only one of them,
					// depending on whether it shows a quest or an achievement. Removing a handler
					// that was never added has no effect.
					questItems[i].Click -= OnQuestItemClicked;
					questItems[i].Click -= OnAchievementItemClicked;
					questItems[i].ClaimClick -= OnClaimClicked;
					Destroy(questItems[i].gameObject);
				}
				questItems.Clear();
				// The title is moved back under the panel so it stays out of the content list
				// while the items there are destroyed; RefreshView re-parents it to content later.
				achivementsTitle.transform.SetParent(this.transform, false);
			}
		}

		void RefreshView()
		{
			Clean();
			var list = playerModel.GetQuests();
			questItems = new List<QuestItem>();
			foreach (var reward in list)
			{
				var item = itemFactory.Create();
				item.transform.SetParent(content, false);
				item.Init(reward);
				item.Click += OnQuestItemClicked;
				item.ClaimClick += OnClaimClicked;
				questItems.Add(item);
			}

			// SetParent appends the title as the last child, which places it after every quest
			// item and before the achievements added next.
			achivementsTitle.transform.SetParent(content, false);
			var achievements = playerModel.GetAchievements();
			foreach (var reward in achievements)
			{
				var item = itemFactory.Create();
				item.transform.SetParent(content, false);
				item.Init(reward);
				item.Click += OnAchievementItemClicked;
				item.ClaimClick += OnClaimClicked;
				questItems.Add(item);
			}
		}

		private void OnClaimClicked(QuestItem obj)
		{
			eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_22".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
		}

		void OnAchievementItemClicked(QuestItem obj)
		{
			// A positive first reward value selects the hard-currency effect; otherwise only the
			// soft-currency particle position is set.
			if (obj.Achievement.Reward[0] > 0)
			{
				hud.PlayHardCurrencyParticleEffect(obj.priceComponent.transform.position);
			}
			else
			{
				hud.SetSoftCurrencyParticlePosition(obj.priceComponent.transform.position);
			}
			playerModel.ClaimAchievement(obj.Achievement.Id);
			RefreshView();
		}

		void OnQuestItemClicked(QuestItem obj)
		{
			if (obj.Quest.Reward[0] > 0)
			{
				hud.PlayHardCurrencyParticleEffect(obj.priceComponent.transform.position);
			}
			else
			{
				hud.SetSoftCurrencyParticlePosition(obj.priceComponent.transform.position);
			}
			playerModel.ClaimQuest(obj.Quest.Id);
			analyticsManager.LogQuestClaim(int.Parse(obj.Quest.QuestTemplateVO.Id));
			
			eventsManager.Broacast(EventList.SHOW_AIRPLANE, this, new ShowAirplaneEventArgs(playerModel.GetCurrentPlayerAirplane().Id, true));
			RefreshView();
		}

		void Close()
		{
			eventsManager.Broacast(EventList.CLOSE_POPUP, this);
		}
	}
}
