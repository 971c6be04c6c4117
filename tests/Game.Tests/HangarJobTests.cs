/*
 * Drives the hangar, fleet and facility jobs through a booted game, mostly at level 4 or 8 where
 * those jobs are open. The helpers build on one another. Parts counts held parts, BuyPartsFor
 * draws random parts until an airplane kind's required parts are held, and Build crafts with them,
 * finishes the build with timer item "2" and claims it. Tests then tap the hangar's panels and
 * list rows and check the fleet, parts, currency and texts. A level-4 game starts with 1000 coins
 * and 20 gems, as the part purchase asserts show.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Screens;

namespace Game.Tests
{
	// The hangar's jobs (craft, claim, speed up, buy parts, dismantle), the fleet on the welcome screen
	// (switch, rename) and the facility upgrades, tapped through the running game.
	public class HangarJobTests
	{
		static int Parts(PlayerModel player, string partId = null)
		{
			// Sums quantities over all held parts, or over one part id only; a null id means all
			// parts.
			return player.GetPlayerParts().Where(p => partId == null || p.Part.Id == partId).Sum(p => p.Quantity);
		}

		// Buys random parts with soft currency (given for each) until the player holds what the airplane needs.
		static void BuyPartsFor(DiContainer game, string airplaneId)
		{
			PlayerModel player = game.Resolve<PlayerModel>();
			foreach (KeyValuePair<string, int> part in game.Resolve<AirplaneModel>().Get(airplaneId).RequiredPartsDictionary)
			{
				// Random draws can miss the wanted part, so this loop may run many times for one
				// kind.
				while (Parts(player, part.Key) < part.Value)
				{
					player.AddResources(new List<int> { 0, 300 }, "TEST");
					player.AddRandomPart();
				}
			}
		}

		// One more airplane in the fleet: built from parts, finished with a timer item and claimed.
		static PlayerAirplaneVO Build(DiContainer game, string airplaneId)
		{
			PlayerModel player = game.Resolve<PlayerModel>();
			BuyPartsFor(game, airplaneId);
			player.CraftAirplane(airplaneId);
			// A crafted airplane stays at level 0 until claimed. If several are at level 0, First
			// takes the first one.
			PlayerAirplaneVO built = player.GetPlayerAirplanes().First(a => a.Level == 0);
			// The timer item is applied to the airplane named by SelectedCraftingAirplaneId, so
			// that id is set first.
			player.SelectedCraftingAirplaneId = built.Id;
			player.BuyItem("2");
			player.ApplyItemToTarget(ItemTarget.Plane, "2");
			player.ClaimAirplane(built);
			return built;
		}

		// The row of a hangar list for an airplane (a kind in the craft list, a player's airplane in the dismantle list).
		static AirplaneStoreItem Row(EnhancedScroller scroller, string airplaneId)
		{
			return scroller.CellViews.Cast<AirplaneStoreItem>().Single(r => r.airplaneId == airplaneId);
		}

		[Fact]
		public void CraftingFromPartsBuildsAnAirplaneThatClaimingAddsToTheFleet()
		{
			// Level 4, where the hangar holds 2 airplanes, as the craft title shows.
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			BuyPartsFor(game, "2");
			int part1 = Parts(player, "1");
			game.Resolve<HUDMediator>().LoadHangar();
			game.Resolve<HangarPanel>().OnCraft();
			CraftPanel craft = game.Resolve<CraftPanel>();
			Row(craft.scroller, "2").OnClick();

			PlayerAirplaneVO built = Assert.Single(player.GetPlayerAirplanes(), a => a.Level == 0);
			// Besides its parts, the craft takes coins, and the balance ends at 700.
			Assert.Equal(700, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(part1 - 1, Parts(player, "1"));
			// Build (2/2): the existing airplane and the one under construction fill the room.
			Assert.Equal("Build (2/2)", craft.titleLabel.text);
			Assert.Equal("Under construction", Row(craft.scroller, "2").constructionInfoLabel.GetComponent<Text>().text);

			// Set-up: a timer item finishes the build (the next test taps that path).
			player.SelectedCraftingAirplaneId = built.Id;
			player.BuyItem("2");
			player.ApplyItemToTarget(ItemTarget.Plane, "2");
			EngineLoop.Frames(40);
			Row(craft.scroller, "2").OnClaim();
			EngineLoop.Frames(60);
			// Claiming raises the level to 1, adds the airplane to the fleet and makes it the
			// current one shown on the welcome screen.
			Assert.Equal(1, built.Level);
			Assert.Same(built, player.GetCurrentPlayerAirplane());
			Assert.Equal("Plane 02", game.Resolve<WelcomeScreen>().planeNameLabel.text);
			Assert.False(game.Resolve<PopupAndPanelsManager>().PanelIsDisplayed);
		}

		[Fact]
		public void ATimerItemFinishesABuildAndItsRowOffersTheClaim()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			BuyPartsFor(game, "2");
			player.CraftAirplane("2");
			player.BuyItem("2");
			game.Resolve<HUDMediator>().LoadHangar();
			game.Resolve<HangarPanel>().OnCraft();
			CraftPanel craft = game.Resolve<CraftPanel>();
			// The row's item button opens the boost panel on the airplane being built.
			Row(craft.scroller, "2").OnApplyItems();

			BoostPanel boost = game.Resolve<BoostPanel>();
			Assert.True(boost.airplane.activeSelf);
			Assert.Equal("Sparrow", boost.servicesNameLabel.text);
			// The first listed boost item is the timer item "2" just bought, so its stock drops to
			// 0.
			boost.list.GetComponentsInChildren<BoostListItem>()[0].OnClick();
			EngineLoop.Frames(70);

			Assert.Equal(0, player.GetPlayerAirplane(player.SelectedCraftingAirplaneId).UpgradeRemainingTime);
			Assert.Equal(0, player.GetPlayerItem("2").Quantity);
			Assert.True(craft.gameObject.activeSelf);
			Assert.True(Row(craft.scroller, "2").claimButton.activeSelf);
			Assert.Equal("Ready!", Row(craft.scroller, "2").constructionInfoLabel.GetComponent<Text>().text);
		}

		[Fact]
		public void PartsBoughtWithSoftAndHardCurrencyShowInThePartsList()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Counted before buying: one coin purchase adds 1 part, and one gem purchase adds 4
			// more.
			int parts = Parts(player);
			game.Resolve<HUDMediator>().LoadHangar();
			game.Resolve<HangarPanel>().OnPurchase();
			PurchasePartsPanel purchase = game.Resolve<PurchasePartsPanel>();

			purchase.OnPurchasePartClicked();
			// Worked numbers: a coin part costs 300 (1000 to 700), and a premium part costs 5 gems
			// (20 to 15).
			Assert.Equal(700, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(parts + 1, Parts(player));
			purchase.OnPurchasePremiumPartClicked();
			Assert.Equal(15, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(parts + 5, Parts(player));
			EngineLoop.Frames(60);
			// Each row's label has one character before its count, which is dropped before
			// parsing. The counts must add up to all parts held.
			Assert.Equal(parts + 5, purchase.content.GetComponentsInChildren<PurchasePartItem>().Sum(i => int.Parse(i.partsLabel.text.Substring(1))));
		}

		[Fact]
		public void DismantlingAnAirplaneGivesBackItsSalvagedParts()
		{
			// Level 8 opens dismantling; below it, the button is hidden.
			DiContainer game = Boot.Game(level: 8);
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerAirplaneVO built = Build(game, "2");
			int part1 = Parts(player, "1");
			game.Resolve<HUDMediator>().LoadHangar();
			HangarPanel hangar = game.Resolve<HangarPanel>();
			Assert.True(hangar.dismantleButton.activeSelf);
			hangar.OnDismantle();
			DismantlePanel dismantle = game.Resolve<DismantlePanel>();
			// The same row is tapped twice, and the asserts check the state after the second tap.
			Row(dismantle.scroller, built.Id).OnClick();
			Row(dismantle.scroller, built.Id).OnClick();

			Assert.Null(player.GetPlayerAirplane(built.Id));
			// Dismantling gives back one of part "1", and the list keeps a single row for the
			// first airplane.
			Assert.Equal(part1 + 1, Parts(player, "1"));
			Assert.Equal("Dismantle (1/2)", dismantle.titleLabel.text);
			Assert.Single(dismantle.scroller.CellViews);
		}

		[Fact]
		public void TheArrowsSwitchBetweenTheAirplanesOfTheFleet()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();
			PlayerAirplaneVO first = player.GetCurrentPlayerAirplane();
			welcome.OnNextAirport();
			Assert.Contains("You need at least two planes.", Boot.Messages(game));

			PlayerAirplaneVO second = Build(game, "2");
			welcome.OnNextAirport();
			EngineLoop.Frames(30);
			Assert.Same(second, player.GetCurrentPlayerAirplane());
			Assert.Equal("Plane 02", welcome.planeNameLabel.text);
			welcome.OnPreviousAirport();
			EngineLoop.Frames(30);
			Assert.Same(first, player.GetCurrentPlayerAirplane());
			Assert.Equal("Plane 01", welcome.planeNameLabel.text);
		}

		[Fact]
		public void TheKeyboardRenamesTheAirplaneWithItsLettersCutToTheLongestName()
		{
			DiContainer game = Boot.Game();
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();
			welcome.OnEditAirplaneName();
			// The keyboard is a private field of WelcomeScreen, so it is read by reflection.
			TouchScreenKeyboard keyboard = (TouchScreenKeyboard)typeof(WelcomeScreen)
				.GetField("keyboard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(welcome);
			keyboard.text = "Sky-Hopper #1 of Paris";
			EngineLoop.Frame();
			// Text is typed on one frame, and turning the keyboard inactive on the next frame is
			// what makes the screen take the name.
			keyboard.active = false;
			EngineLoop.Frame();

			// Worked example: "-" and "#" are dropped, giving the 20-character "SkyHopper 1 of
			// Paris", which is then cut to its first 16 characters.
			Assert.Equal("SkyHopper 1 of P", game.Resolve<PlayerModel>().GetCurrentPlayerAirplane().CustomName);
			Assert.Equal("SkyHopper 1 of P", welcome.planeNameLabel.text);
		}

		[Fact]
		public void EachFacilityUpgradeSpedUpWithATimerItemRaisesItsLevel()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			HUDMediator hud = game.Resolve<HUDMediator>();
			// The three arrays line up by index: the open call, the panel's upgrade component and
			// its facility type.
			System.Action[] open = { hud.LoadOffice, hud.LoadMap, hud.LoadHangar };
			UpgradeFacilityComponent[] upgrades = { game.Resolve<StaffPanel>().upgradeFacilityComponent, game.Resolve<MapPanel>().upgradeFacilityComponent, game.Resolve<HangarPanel>().upgradeFacilityComponent };
			FacilityType[] types = { FacilityType.Office, FacilityType.Map, FacilityType.Hangar };
			for (int i = 0; i < 3; i++)
			{
				// One timer item "4" is bought per round and used up by the boost tap.
				player.BuyItem("4");
				open[i]();
				upgrades[i].OnUpgradePressed();
				Assert.True(player.GetPlayerFacilityInfos(types[i]).UpgradeRemainingTime > 0);
				Assert.True(upgrades[i].boostButton.activeSelf);
				upgrades[i].OnBoostPressed();
				game.Resolve<BoostPanel>().list.GetComponentsInChildren<BoostListItem>()[0].OnClick();
				EngineLoop.Frames(70);
				Assert.Equal(2, player.GetPlayerFacilityInfos(types[i]).Level);
				Assert.Equal("Level 2 > 3", upgrades[i].LevelLabel.text);
			}
			// Across the three rounds, the upgrades and items spend all 1000 coins and 6 of the 20
			// gems.
			Assert.Equal(0, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(14, player.GetResources(ResourceType.HardCurrency));
		}

		[Fact]
		public void TheHangarRefusesACraftWithoutItsPartsOrRoomAndLocksDismantlingBelowLevel8()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			game.Resolve<HUDMediator>().LoadHangar();
			HangarPanel hangar = game.Resolve<HangarPanel>();
			Assert.False(hangar.dismantleButton.activeSelf);
			Assert.Equal("Unlocks at level 8", hangar.dismantleLockedLabel.text);
			hangar.OnCraft();
			CraftPanel craft = game.Resolve<CraftPanel>();
			Row(craft.scroller, "2").OnClick();
			Assert.Contains("Some parts are missing.", Boot.Messages(game));

			Build(game, "2");
			BuyPartsFor(game, "2");
			// After Build the fleet holds two airplanes, filling the room of 2, so this craft is
			// refused even though the parts are there.
			Row(craft.scroller, "2").OnClick();
			Assert.Contains("Your hangar is full.", Boot.Messages(game));
			Assert.Equal(2, player.GetPlayerAirplanes().Count);
		}

		[Fact]
		public void NeitherTheLastAirplaneNorOneInFlightCanBeDismantled()
		{
			DiContainer game = Boot.Game(level: 8);
			PlayerModel player = game.Resolve<PlayerModel>();
			HUDMediator hud = game.Resolve<HUDMediator>();
			PlayerAirplaneVO first = player.GetCurrentPlayerAirplane();
			hud.LoadHangar();
			game.Resolve<HangarPanel>().OnDismantle();
			DismantlePanel dismantle = game.Resolve<DismantlePanel>();
			// Two taps on the only airplane's row reach the last-plane refusal.
			Row(dismantle.scroller, first.Id).OnClick();
			Row(dismantle.scroller, first.Id).OnClick();
			Assert.Contains("You can't dismantle your last plane.", Boot.Messages(game));
			// An airplane still being built does not count: the only one that flies stays the last.
			BuyPartsFor(game, "2");
			player.CraftAirplane("2");
			Row(dismantle.scroller, first.Id).OnClick();
			Assert.Same(first, player.GetCurrentPlayerAirplane());

			hud.LoadHangar();
			// A second airplane is built so the first is no longer the last. Flying to London then
			// locks the first airplane's row instead, as the asserts show.
			Build(game, "2");
			Boot.FlyToLondon(player);
			hud.LoadHangar();
			game.Resolve<HangarPanel>().OnDismantle();
			Assert.True(Row(dismantle.scroller, first.Id).lockedButton.activeSelf);
			Row(dismantle.scroller, first.Id).OnInUseClick();
			Assert.Contains("This plane can't be dismantled now.", Boot.Messages(game));
			Assert.Equal(2, player.GetPlayerAirplanes().Count);
		}

		[Fact]
		public void APurchaseShortOfCurrencyOpensTheConversionWhichThenBuys()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Spending 800 coins leaves 200, which is 100 short of a 300-coin part, as the
			// conversion label says.
			player.BuyWithResources(new List<int> { 0, 800 }, "TEST");
			int parts = Parts(player);
			game.Resolve<HUDMediator>().LoadHangar();
			game.Resolve<HangarPanel>().OnPurchase();
			PurchasePartsPanel purchase = game.Resolve<PurchasePartsPanel>();
			purchase.OnPurchasePartClicked();
			// Tapped again after its conversion was closed, the purchase is retried once.
			game.Resolve<PopupBox>().OnCloseButtonPressed();
			purchase.OnPurchasePartClicked();

			ConversionPopupContent conversion = game.Resolve<ConversionPopupContent>();
			Assert.True(conversion.gameObject.activeInHierarchy);
			Assert.Equal("You need 100 more coins. Buy them with gems?", conversion.label.text);
			conversion.OnButtonPressed();
			// One gem (20 to 19) covers the 100 coins, and the part is bought once rather than
			// once per tap.
			Assert.Equal(19, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(0, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(parts + 1, Parts(player));
			Assert.False(game.Resolve<PopupAndPanelsManager>().PopupIsDisplayed);

			// Spending 15 of the 19 gems leaves 4, short of the 5-gem premium part, so the shop
			// popup opens and no part is added.
			player.BuyWithResources(new List<int> { 15 }, "TEST");
			purchase.OnPurchasePremiumPartClicked();
			Assert.True(game.Resolve<ConversionShopPopupContent>().gameObject.activeInHierarchy);
			Assert.Equal(parts + 1, Parts(player));

			// A craft short of coins, tapped again after its conversion was closed, is crafted once.
			game.Resolve<PopupBox>().OnCloseButtonPressed();
			BuyPartsFor(game, "2");
			game.Resolve<HangarPanel>().OnCraft();
			// Coins are at 0, so the craft opens a conversion. After it is closed and the row is
			// tapped again, one press of the conversion crafts once.
			Row(game.Resolve<CraftPanel>().scroller, "2").OnClick();
			game.Resolve<PopupBox>().OnCloseButtonPressed();
			Row(game.Resolve<CraftPanel>().scroller, "2").OnClick();
			conversion.OnButtonPressed();
			Assert.Single(player.GetPlayerAirplanes(), a => a.Level == 0);
			// A second craft attempt would be refused because the hangar is full, so the absence
			// of that message means only one craft was tried.
			Assert.DoesNotContain("Your hangar is full.", Boot.Messages(game));
		}
	}
}
