/*
 * Boots a game at a chosen level with Boot.Game and drives the office, plane-staff, store, quest,
 * level-up and HUD handlers directly, as their buttons would. It then checks PlayerModel state,
 * label texts and the messages Boot.Messages collects. Every test resolves its views and models
 * from a fresh DiContainer. Row and QuestRow find the visible list items, so a test can tap them
 * and later check that they have left the list. EngineLoop.Frames advances the engine where a
 * result lands over time, such as the HUD currency label or the level-up panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using Zendenor.Events;
using Zenject;
using Zenrorel.AirlineTycoon;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Popups;

namespace Game.Tests
{
	// The office (hire, fire, train, assign staff), the store, quests, achievements, the level-up reward and
	// the tutorial, played through the handlers the buttons name.
	public class OfficeJobTests
	{
		// The row of the staff list that shows this staff member.
		static CrewListItem Row(DiContainer game, string staffId)
		{
			// Walks the staff panel scroller's cell views and returns the first whose StaffId
			// matches.
			foreach (CrewListItem row in game.Resolve<ManageStaffPanel>().scroller.CellViews)
			{
				if (row.StaffId == staffId)
					return row;
			}
			// Null when no cell matches. The tests rely on this to prove that a hired or fired
			// member has dropped out of the list.
			return null;
		}

		// The row of the quest panel (a quest or an achievement) that matches.
		static QuestItem QuestRow(DiContainer game, Predicate<QuestItem> match)
		{
			// Array.Find returns the first match or null. By Unity's default,
			// GetComponentsInChildren only returns active rows.
			return Array.Find(game.Resolve<QuestPanel>().content.GetComponentsInChildren<QuestItem>(), match);
		}

		[Fact]
		public void HiringAPilotAddsHimToTheOfficeForHisCost()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Soft currency before the hire, so the cost can be checked as a difference.
			int soft = player.GetResources(ResourceType.SoftCurrency);

			game.Resolve<HUDMediator>().LoadOffice();
			game.Resolve<StaffPanel>().OnHire();
			game.Resolve<StaffCategoryPanel>().PilotCategoryButton();
			// Taps the hire row of staff "3", reached through the office, the hire tab and the
			// pilot category.
			Row(game, "3").OnClick();
			// Sixty frames let the HUD currency label finish updating before its text is compared.
			EngineLoop.Frames(60);

			Assert.Equal(StaffStatus.Available, player.GetPlayerStaffInfos("3").Status);
			// The office holds two staff at start ("1" and "2"), so the hire makes 2 + 1 = 3.
			Assert.Equal(3, player.GetPlayerFacilityInfos(FacilityType.Office).Occupation);
			// The pilot's hire cost is 250 soft currency, for example 1000 before and 750 after.
			Assert.Equal(soft - 250, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal((soft - 250).ToFormattedPrice(), game.Resolve<HUDMediator>().softCurrencyLabel.text);
			Assert.Equal("Staff hired!", Boot.Messages(game).Last());
			// A hired member is no longer offered in the hire list.
			Assert.Null(Row(game, "3"));
		}

		[Fact]
		public void FiringACrewMemberTakesAConfirmingTapAndFreesHisOfficePlace()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();

			game.Resolve<HUDMediator>().LoadOffice();
			game.Resolve<StaffPanel>().OnFire();
			CrewListItem row = Row(game, "2");
			// The first tap only arms the row: it shows the confirm button and leaves the status
			// unchanged.
			row.OnClick();
			Assert.True(row.confirmButton.activeSelf);
			Assert.Equal(StaffStatus.Available, player.GetPlayerStaffInfos("2").Status);
			// The second tap on the same row confirms the firing.
			row.OnClick();

			Assert.Equal(StaffStatus.Fired, player.GetPlayerStaffInfos("2").Status);
			// Two staff at start minus the fired one leaves 2 - 1 = 1 place taken.
			Assert.Equal(1, player.GetPlayerFacilityInfos(FacilityType.Office).Occupation);
			Assert.Null(Row(game, "2"));
			// Only the fired member's row goes; the other member is still listed.
			Assert.NotNull(Row(game, "1"));
		}

		[Fact]
		public void TrainingAPilotWithAnEnergyItemGivesHimEnergyAndUsesTheItemUnlessHeIsRested()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerStaffInfosVO pilot = player.GetPlayerStaffInfos("1");

			game.Resolve<HUDMediator>().LoadOffice();
			game.Resolve<StaffPanel>().OnTrain();
			// Tapping a staff row in train mode opens the boost panel for that member.
			Row(game, "1").OnClick();
			BoostPanel boost = game.Resolve<BoostPanel>();
			Assert.Equal(Language.Get("ATM_GENERAL_STAFF_1"), boost.nameLabel.text);
			// Exactly one boost item is listed, item "6".
			BoostListItem item = Assert.Single(boost.list.GetComponentsInChildren<BoostListItem>());
			Assert.Equal("6", item.PlayerItem.Item.Id);
			// Refused while the pilot is rested: the message is shown and the quantity stays at 1.
			item.OnClick();
			Assert.Equal(Language.Get("ATM_ALERT_NEGATIVE_18"), Boot.Messages(game).Last());
			Assert.Equal(1, player.GetPlayerItem("6").Quantity);
			// Brings the pilot's energy down to about 2. The int cast drops any fraction, so 4.5
			// becomes 4.5 + (2 - 4) = 2.5.
			pilot.AddEnergy(2 - (int)pilot.Energy);
			item.OnClick();

			// The item's boost lands the energy between 3 and 5.
			Assert.InRange(pilot.Energy, 3f, 5f);
			Assert.Equal(0, player.GetPlayerItem("6").Quantity);
			// Using the last item sets the row's count to "0" and shows the panel's no-items
			// label.
			Assert.Equal("0", item.CountLabel.text);
			Assert.True(boost.noItemsLabel.gameObject.activeSelf);
		}

		[Fact]
		public void ThePlaneStaffButtonsAssignTheNextAvailablePilot()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Unlocking staff "3" gives the player a second pilot to cycle to.
			player.UnlockStaff("3");
			Boot.BuyLondon(player);
			PlayerAirplaneVO airplane = player.GetCurrentPlayerAirplane();

			// Choosing destination "2" opens the plane staff panel for the current airplane.
			Boot.ChooseDestination(game, "2");
			PlaneStaffPanel panel = game.Resolve<PlaneStaffPanel>();
			panel.OnNextPilotButton();

			Assert.Equal("3", airplane.Pilot.Id);
			Assert.Equal(Language.Get("ATM_GENERAL_STAFF_3"), panel.pilotListItem.nameLabel.text);
			// The title ends with the position among the available pilots: second of two.
			Assert.EndsWith("(2/2)", panel.pilotTitleLabel.text);
			// Stepping back returns to pilot "1".
			panel.OnPreviousPilotButton();
			Assert.Equal("1", airplane.Pilot.Id);
			// With only one crew member, the next-crew button keeps "2" and reports that there is
			// no other choice.
			panel.OnNextCrewButton();
			Assert.Equal("2", airplane.Crew.Id);
			Assert.Equal("No other staff to choose.", Boot.Messages(game).Last());
		}

		[Fact]
		public void BuyingTheStoresItemAddsItForItsCost()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			// At level 4 the store generates exactly one item.
			PlayerItemVO onSale = Assert.Single(player.GetGeneratedStoreItems());
			int quantity = onSale.Quantity;
			int hard = player.GetResources(ResourceType.HardCurrency);
			int soft = player.GetResources(ResourceType.SoftCurrency);

			game.Resolve<HUDMediator>().OnStorePressed();
			StoreItem row = Assert.Single(game.Resolve<StorePanel>().list.GetComponentsInChildren<StoreItem>());
			row.OnClick();

			Assert.Equal(quantity + 1, player.GetPlayerItem(onSale.Item.Id).Quantity);
			Assert.Equal("x" + (quantity + 1), row.countLabel.text);
			Assert.Equal(hard - onSale.Item.Cost[0], player.GetResources(ResourceType.HardCurrency));
			// Cost[0] is taken from hard currency and Cost[1], when present, from soft. A cost of
			// { 3 } takes 3 hard and no soft.
			Assert.Equal(soft - (onSale.Item.Cost.Count > 1 ? onSale.Item.Cost[1] : 0), player.GetResources(ResourceType.SoftCurrency));
		}

		[Fact]
		public void ACompletedReachQuestShowsItsFullProgressionAndClaimingPaysItsReward()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerQuestVO quest = player.GetQuests()[0];
			// Quests are drawn at random; this one is made of the kind that counts the value reached.
			quest.QuestTemplateVO.Behaviour = (int)QuestBehaviour.Reach;
			// Passing the quest's own target value completes it.
			player.UpdateQuest(quest.Id, quest.Value, quest.DestinationCity.Id);
			int hard = player.GetResources(ResourceType.HardCurrency);
			int soft = player.GetResources(ResourceType.SoftCurrency);

			game.Resolve<HUDMediator>().OnQuestPressed();
			// A completed reach quest shows its target on both sides, e.g. "5/5".
			Assert.Equal(quest.Value + "/" + quest.Value, QuestRow(game, r => r.Quest == quest).progressLabel.text);
			// Tapping a completed row claims it.
			QuestRow(game, r => r.Quest == quest).OnClick();

			Assert.True(quest.IsClaimed);
			Assert.Equal(hard + quest.Reward[0], player.GetResources(ResourceType.HardCurrency));
			// Reward[0] is paid in hard currency and Reward[1] in soft.
			Assert.Equal(soft + quest.Reward[1], player.GetResources(ResourceType.SoftCurrency));
			Assert.True(QuestRow(game, r => r.Quest == quest).claimedLabel.activeSelf);
		}

		[Fact]
		public void ClaimingAReachedAchievementPaysItsReward()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			// The level's achievement, updated as the level's reward points update it.
			player.UpdateAchievement("1", player.Level);
			PlayerAchievementVO achievement = player.GetAchievement("1");
			int hard = player.GetResources(ResourceType.HardCurrency);

			game.Resolve<HUDMediator>().OnQuestPressed();
			QuestItem row = QuestRow(game, r => r.Achievement == achievement);
			// A reached and unclaimed achievement shows its claim button.
			Assert.True(row.claimButton.activeSelf);
			row.OnClick();

			Assert.True(achievement.IsClaimed);
			Assert.Equal(hard + achievement.Reward[0], player.GetResources(ResourceType.HardCurrency));
			// The row is looked up again after the claim, and it now shows the claimed label.
			Assert.True(QuestRow(game, r => r.Achievement == achievement).claimedLabel.activeSelf);
		}

		[Fact]
		public void TheLevelUpPanelPaysItsRewardAndTheTutorialItRestartsEndsAtOnce()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			// Level 2 by two flights, to London and back, rushed (with the energy time gives back, so the rush
			// is sure) and claimed; then the HUD shows the level-up.
			Boot.BuyLondon(player);
			PlayerAirplaneVO airplane = player.GetCurrentPlayerAirplane();
			foreach (string city in new[] { "2", "1" })
			{
				// Refilling both members before each leg lets StartFlight succeed on the second
				// leg too.
				airplane.Pilot.AddEnergy(airplane.Pilot.MaxEnergy);
				airplane.Crew.AddEnergy(airplane.Crew.MaxEnergy);
				Assert.Equal(ServiceResult.Success, player.StartFlight(player.GetFlightInfosForCity(city)));
				// Rushing cuts the flight short; the loop below then frames until the plane waits
				// for its claim.
				Assert.True(player.RushPlayerAirplane());
				while (!airplane.InClaimState)
					EngineLoop.Frame();
				// Claiming the two flights' rewards is what earns level 2.
				player.ClaimFlightReward();
			}
			// Ninety frames let the HUD bring up the level-up panel.
			EngineLoop.Frames(90);
			LevelUpPanel panel = game.Resolve<LevelUpPanel>();
			Assert.True(panel.gameObject.activeInHierarchy);
			Assert.Equal("2", panel.levelLabel.text);
			int reward = player.LevelUpReward;
			// The panel's price label shows LevelUpReward in the same formatting as the HUD.
			Assert.Equal(reward.ToFormattedPrice(), panel.reward.PriceLabel.text);
			int hard = player.GetResources(ResourceType.HardCurrency);
			bool completed = false;
			// Records whether the tutorial-complete event fires when the panel is closed.
			game.Resolve<EventsManager>().AddListener(EventList.FTUE_COMPLETE, (s, e) => completed = true);

			// The panel's button pays the reward, closes the panel and ends the tutorial.
			panel.OnOpenButtonPressed();

			Assert.Equal(hard + reward, player.GetResources(ResourceType.HardCurrency));
			Assert.False(game.Resolve<PopupAndPanelsManager>().PanelIsDisplayed);
			Assert.True(completed);
			Assert.False(player.FTUEEnabled);
		}

		[Fact]
		public void TheTutorialEndsAtStartAndTheNextStartDoesNotRunItAgain()
		{
			DiContainer game = Boot.Game();
			FTUEMediator tutorial = game.Resolve<FTUEMediator>();
			// On a fresh start the tutorial is already over: disabled, at index 0 and hidden.
			Assert.False(game.Resolve<PlayerModel>().FTUEEnabled);
			Assert.Equal(0, tutorial.index);
			Assert.False(tutorial.gameObject.activeSelf);
			// The save that follows the tutorial's end comes a second later.
			Thread.Sleep(1100);
			// Two frames after the wait let the delayed save run.
			EngineLoop.Frames(2);

			// Booting again with false starts from the save just written.
			tutorial = Boot.Game(false).Resolve<FTUEMediator>();
			// An index of -1, not 0, shows that this start never entered the tutorial.
			Assert.Equal(-1, tutorial.index);
			Assert.False(tutorial.gameObject.activeSelf);
		}

		[Fact]
		public void TheHudRefusesTheOfficeBelowLevelTwoAndTheStoreAndQuestsBelowLevelFour()
		{
			DiContainer game = Boot.Game();
			HUDMediator hud = game.Resolve<HUDMediator>();
			PopupAndPanelsManager panels = game.Resolve<PopupAndPanelsManager>();

			hud.LoadOffice();
			// Below level 2 the office is refused with a message, and no panel opens.
			Assert.Equal("Unlocks at level 2.", Boot.Messages(game).Last());
			hud.OnStorePressed();
			// The store and the quests both need level 4.
			Assert.Equal("Unlocks at level 4.", Boot.Messages(game).Last());
			hud.OnQuestPressed();
			Assert.Equal("Unlocks at level 4.", Boot.Messages(game).Last());
			// None of the three refused buttons left a panel on screen.
			Assert.False(panels.PanelIsDisplayed);
		}

		[Fact]
		public void AHireShortOfCurrencyConvertsThenHiresAndAFullOfficeRefusesTheNext()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Spends all but 100 soft currency, so the 250 hire is short by 150.
			player.BuyWithResources(new List<int> { 0, player.GetResources(ResourceType.SoftCurrency) - 100 }, "TEST");
			int hard = player.GetResources(ResourceType.HardCurrency);

			game.Resolve<HUDMediator>().LoadOffice();
			game.Resolve<StaffPanel>().OnHire();
			game.Resolve<StaffCategoryPanel>().PilotCategoryButton();
			Row(game, "3").OnClick();
			ConversionPopupContent conversion = game.Resolve<ConversionPopupContent>();
			// Being short opens the conversion popup instead of hiring.
			Assert.True(conversion.gameObject.activeInHierarchy);
			// Nothing is hired until the conversion is confirmed.
			Assert.Null(player.GetPlayerStaffInfos("3"));
			// Closed once, the conversion is asked again by the next tap, and then hires once.
			game.Resolve<PopupBox>().OnCloseButtonPressed();
			Row(game, "3").OnClick();
			// Confirming converts hard currency for the shortfall and hires.
			conversion.OnButtonPressed();

			Assert.DoesNotContain("Your office is full.", Boot.Messages(game));
			Assert.Equal(StaffStatus.Available, player.GetPlayerStaffInfos("3").Status);
			// The conversion costs 2 hard currency and uses up the whole soft balance, leaving 0.
			Assert.Equal(hard - 2, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(0, player.GetResources(ResourceType.SoftCurrency));
			// The conversion popup closes after the hire.
			Assert.False(game.Resolve<PopupAndPanelsManager>().PopupIsDisplayed);

			game.Resolve<StaffCategoryPanel>().CrewCategoryButton();
			// With three staff the office is full, so the crew member "4" is refused and not
			// added.
			Row(game, "4").OnClick();
			Assert.Equal("Your office is full.", Boot.Messages(game).Last());
			Assert.Null(player.GetPlayerStaffInfos("4"));
		}

		[Fact]
		public void StaffInFlightCannotBeFired()
		{
			DiContainer game = Boot.Game(level: 2);
			PlayerModel player = game.Resolve<PlayerModel>();
			// FlyToLondon puts pilot "1" in the air, which marks him as in use.
			Boot.FlyToLondon(player);

			game.Resolve<HUDMediator>().LoadOffice();
			game.Resolve<StaffPanel>().OnFire();
			CrewListItem row = Row(game, "1");
			// An in-use member's row shows the disabled button instead of the default one.
			Assert.True(row.disabledButton.activeSelf);
			Assert.False(row.defaultButton.activeSelf);
			// Tapping the disabled button explains why the member can't be fired.
			row.OnInUseClick();
			Assert.Equal("This staff member is flying.", Boot.Messages(game).Last());
			// Two taps, which would arm and confirm a firing, change nothing for a flying member.
			row.OnClick();
			row.OnClick();

			Assert.Equal(StaffStatus.InUse, player.GetPlayerStaffInfos("1").Status);
			// Both members still take their places: occupation stays at 2.
			Assert.Equal(2, player.GetPlayerFacilityInfos(FacilityType.Office).Occupation);
		}
	}
}
