/*
 * Drives the flight and airport jobs through a booted game. Each test gets the container from
 * Boot.Game, resolves PlayerModel and the screens, panels and popups from it, and taps by calling
 * their handlers or model methods directly. EngineLoop.Frames runs the frames that timed or
 * animated changes need, so the checks after it read labels and state that later frames set. The
 * asserts pin the money: a fresh game holds 1000 coins and 20 gems, and level-3 games keep them
 * because their save only gains reward points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Screens;
using Zenrorel.AirlineTycoon.VO;

namespace Game.Tests
{
	// The flight jobs (take-off, landing and reward, rush, boost, popularity), the airports bought and
	// upgraded, the currency conversion, and the rules they rest on.
	public class FlightJobTests
	{
		[Fact]
		public void AnAirplaneTakesOffForTheChosenCity()
		{
			// A fresh game, so the starting city "1" and the single airplane come from the default
			// save.
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			// London must be bought first, or ChooseDestination would open the airport purchase
			// popup instead, as AFlightToALockedCityBuysItsAirportAndTakesOff shows.
			Boot.BuyLondon(player);
			PlayerAirplaneVO airplane = player.GetCurrentPlayerAirplane();
			// Read before take-off, because boarding moves exactly the airplane's capacity out of
			// the departure city, as checked below.
			int parisPassengers = (int)airplane.CurrentCityInfos.Passengers;

			Boot.ChooseDestination(game, "2");
			game.Resolve<PlaneStaffPanel>().OnNextButton();
			// These frames let the welcome screen switch to its flight state before its objects
			// are checked.
			EngineLoop.Frames(60);

			Assert.True(airplane.InFlight);
			Assert.Equal("2", airplane.Flight.TargetCityInfos.Id);
			Assert.Equal(StaffStatus.InUse, airplane.Pilot.Status);
			Assert.Equal(StaffStatus.InUse, airplane.Crew.Status);
			Assert.Equal(parisPassengers - airplane.Airplane.Capacity, (int)player.GetCityInfos("1").Passengers);
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();
			Assert.True(welcome.FlightState.activeSelf);
			Assert.False(welcome.Groundstate.activeSelf);
			Assert.Equal("Flying to London", welcome.toCityNameLabel.text);
			Assert.False(game.Resolve<PanelBox>().gameObject.activeSelf);
		}

		[Fact]
		public void ALandedFlightsRewardIsClaimed()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerAirplaneVO airplane = Boot.FlyToLondon(player);
			// A rush ends the flight at once, and the 80 frames then let the landing produce its
			// report and show the bank state.
			Assert.True(player.RushPlayerAirplane());
			EngineLoop.Frames(80);
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();
			Assert.True(welcome.BankState.activeSelf);
			int soft = player.GetResources(ResourceType.SoftCurrency);
			// Profit and Reward are lists, and entry 1 is the one checked against the soft
			// balance. This matches the resource lists, where index 1 is soft currency (as in { 0,
			// 900 } below).
			IList<int> profit = airplane.Flight.Report.Profit;
			int reward = airplane.Flight.Report.Reward[1];

			welcome.OnClaimFlightRewardPressed();
			FlightResultPanel result = game.Resolve<FlightResultPanel>();
			Assert.Equal(profit[1].ToFormattedPrice(), result.totalPrice.PriceLabel.text);
			result.OnClaimReward();
			// The claim finishes over these frames: only after them is the flight cleared and the
			// airplane placed in London.
			EngineLoop.Frames(90);

			Assert.Null(airplane.Flight);
			Assert.Equal("2", airplane.CurrentCityInfos.Id);
			Assert.Equal(StaffStatus.Available, airplane.Pilot.Status);
			// Only the soft balance grows by the profit, while the leaderboard points equal the
			// flight's reward in this fresh game.
			Assert.Equal(soft + profit[1], player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(reward, player.RewardLeaderboard);
			Assert.Equal((soft + profit[1]).ToFormattedPrice(), game.Resolve<HUDMediator>().softCurrencyLabel.text);
			Assert.True(welcome.Groundstate.activeSelf);
			Assert.Equal("In London", welcome.toCityNameLabel.text);
			Assert.False(game.Resolve<PanelBox>().gameObject.activeSelf);
		}

		[Fact]
		public void ARushFinishesTheFlightAtOnce()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerAirplaneVO airplane = Boot.FlyToLondon(player);
			// Quality and pilot energy are read before the rush so its changes can be measured.
			int quality = airplane.Flight.Quality;
			float energy = airplane.Pilot.Energy;

			game.Resolve<WelcomeScreen>().OnRushButtonPressed();
			RushPopupContent rush = game.Resolve<RushPopupContent>();
			Assert.True(rush.gameObject.activeInHierarchy);
			// The label shows a 0% risk, and the asserts below expect the rush to succeed on every
			// run.
			Assert.Equal("Rush this flight? Risk of incident: 0%", rush.label.text);
			rush.OnActivateButtonPressed();

			Assert.Equal(0, airplane.Flight.RemainingTime);
			Assert.True(airplane.Flight.Quality > quality);
			// A rush costs the pilot one point of energy. The last argument compares the values to
			// one decimal place.
			Assert.Equal(energy - 1, airplane.Pilot.Energy, 1);
			Assert.False(game.Resolve<PopupBox>().gameObject.activeSelf);
			Assert.Contains("Rush succeeded!", Boot.Messages(game));
			EngineLoop.Frames(40);
			// A remaining time of 0 is not yet a landing, because the report only exists after
			// some frames.
			Assert.NotNull(airplane.Flight.Report);
		}

		[Fact]
		public void AnItemBoostsTheFlightsQuality()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			PlayerAirplaneVO airplane = Boot.FlyToLondon(player);
			int quality = airplane.Flight.Quality;

			game.Resolve<WelcomeScreen>().OnBoostButtonPressed();
			BoostPanel boost = game.Resolve<BoostPanel>();
			Assert.Equal("Flying to London", boost.servicesNameLabel.text);
			// Exactly one boost row is listed. Its count of 2 is the stock of item "1", which the
			// tap lowers to 1 in both the model and the label.
			BoostListItem item = Assert.Single(boost.list.GetComponentsInChildren<BoostListItem>());
			Assert.Equal("2", item.CountLabel.text);
			item.OnClick();

			// The boost adds between 5 and 10 quality points, so a range is checked.
			Assert.InRange(airplane.Flight.Quality, quality + 5, quality + 10);
			Assert.Equal(1, player.GetPlayerItem("1").Quantity);
			Assert.Equal("1", item.CountLabel.text);
		}

		[Fact]
		public void AnItemBringsPassengersToTheCity()
		{
			DiContainer game = Boot.Game(level: 3);
			PlayerModel player = game.Resolve<PlayerModel>();
			Assert.Equal(ServiceResult.Success, player.BuyItem("7"));
			CityInfosVO paris = player.GetCityInfos("1");
			// Taking away 30 passengers leaves the city with 10, so the airplane's label reads
			// 10/20: it seats 20 and can board only the 10 waiting.
			paris.AddPassengers(-30);

			game.Resolve<WelcomeScreen>().ShowPlaneConfigPanel();
			PlaneBoardingPanel boarding = game.Resolve<PlaneBoardingPanel>();
			EngineLoop.Frames(60);
			Assert.Equal("10/20", boarding.PlanePassengersLabel.text);
			boarding.boostListItem.OnClick();
			// Worked through: the item adds 20 passengers, taking the city from 10 to 30. The
			// airplane now fills all 20 seats, leaving 10 of the city's 40. With no item "7" left,
			// the no-item label shows.
			EngineLoop.Frames(60);

			Assert.Equal(30, (int)paris.Passengers);
			Assert.Equal(0, player.GetPlayerItem("7").Quantity);
			Assert.Equal("20/20", boarding.PlanePassengersLabel.text);
			Assert.Equal("10/40", boarding.CityPassengersLabel.text);
			Assert.True(boarding.noItemLabel.gameObject.activeSelf);
		}

		[Fact]
		public void AnAirportIsBoughtFromTheMap()
		{
			DiContainer game = Boot.Game(level: 3);
			PlayerModel player = game.Resolve<PlayerModel>();
			// Occupation counts the airports already held. Buying one raises it by one, and the
			// title shows it against a room of 2.
			int occupation = player.GetPlayerFacilityInfos(FacilityType.Map).Occupation;

			game.Resolve<HUDMediator>().LoadMap();
			MapPanel map = game.Resolve<MapPanel>();
			MapAirport berlin = Boot.Airport(map.map, "3");
			Assert.True(berlin.lockedIcon.activeSelf);
			berlin.OnClick();
			AirportPanel airport = game.Resolve<AirportPanel>();
			Assert.True(airport.buyButton.activeSelf);
			// Berlin (city "3") costs 200, which takes the level-3 game's 1000 coins down to 800.
			Assert.Equal("200", airport.priceComponent.PriceLabel.text);
			airport.OnActivateButtonPressed();

			Assert.Equal(CityStatus.Useable, player.GetCityInfos("3").Status);
			Assert.Equal(800, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(occupation + 1, player.GetPlayerFacilityInfos(FacilityType.Map).Occupation);
			Assert.Contains("Airport bought!", Boot.Messages(game));
			Assert.False(berlin.lockedIcon.activeSelf);
			EngineLoop.Frames(40);
			Assert.Equal("Airports (" + (occupation + 1) + "/2)", map.titleLabel.text);
		}

		[Fact]
		public void TheMapRefusesAnAirportAboveThePlayersLevelOrBeyondItsRoom()
		{
			DiContainer game = Boot.Game(level: 3);
			PlayerModel player = game.Resolve<PlayerModel>();
			// With London bought, the two airports fill the map's room of 2, so Berlin is refused
			// below.
			Boot.BuyLondon(player);
			game.Resolve<HUDMediator>().LoadMap();
			MapComponent map = game.Resolve<MapPanel>().map;
			AirportPanel airport = game.Resolve<AirportPanel>();

			// City "5" needs level 4, one above this game, so its panel hides the buy button.
			Boot.Airport(map, "5").OnClick();
			Assert.False(airport.buyButton.activeSelf);
			Assert.Equal("Unlocks at level 4", airport.levelRequieredLabel.GetComponent<Text>().text);
			airport.OnBackButton();
			Boot.Airport(map, "3").OnClick();
			// The buy is tapped on a city within the player's level, so the only ground for
			// refusal is the full map. The 850 coins left after London stay untouched.
			airport.OnActivateButtonPressed();

			Assert.Contains("Your map is full.", Boot.Messages(game));
			Assert.Equal(CityStatus.Locked, player.GetCityInfos("3").Status);
			Assert.Equal(850, player.GetResources(ResourceType.SoftCurrency));
		}

		[Fact]
		public void AFlightToALockedCityBuysItsAirportAndTakesOff()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();

			// London is still locked, so the take-off step opens the airport purchase popup.
			Boot.ChooseDestination(game, "2");
			PurchaseAirportPopupContent purchase = game.Resolve<PurchaseAirportPopupContent>();
			Assert.True(purchase.gameObject.activeInHierarchy);
			Assert.Equal("Buy the London airport", game.Resolve<PopupBox>().titleLabel.text);
			Assert.Equal("150", purchase.priceComponent.PriceLabel.text);
			// Buying for 150 leaves 850 of the 1000 coins and closes the popup. It then goes on to
			// the staff panel with its one pilot, so the flight starts without choosing the
			// destination again.
			purchase.OnButtonPressed();

			Assert.Equal(CityStatus.Useable, player.GetCityInfos("2").Status);
			Assert.Equal(850, player.GetResources(ResourceType.SoftCurrency));
			Assert.False(game.Resolve<PopupBox>().gameObject.activeSelf);
			Assert.Equal("Pilots (1/1)", game.Resolve<PlaneStaffPanel>().pilotTitleLabel.text);
			game.Resolve<PlaneStaffPanel>().OnNextButton();
			Assert.True(player.GetCurrentPlayerAirplane().InFlight);
		}

		[Fact]
		public void AnAirportUpgradeIsBoughtAndSpedUpWithAnItem()
		{
			DiContainer game = Boot.Game(level: 3);
			PlayerModel player = game.Resolve<PlayerModel>();
			Boot.BuyLondon(player);
			// Item "4" is the timer item, applied below from the boost panel to finish the
			// upgrade.
			Assert.Equal(ServiceResult.Success, player.BuyItem("4"));
			CityInfosVO london = player.GetCityInfos("2");

			game.Resolve<HUDMediator>().LoadMap();
			Boot.Airport(game.Resolve<MapPanel>().map, "2").OnClick();
			UpgradeAirportComponent upgrade = game.Resolve<AirportPanel>().upgradeAirportComponent;
			upgrade.OnUpgradePressed();
			Assert.Equal(650, player.GetResources(ResourceType.SoftCurrency));
			// Coins are down to 650 once the upgrade has started. The upgrade runs about 30
			// seconds, and the range allows for the clock moving on between start and check.
			Assert.InRange(london.UpgradeRemainingTime, 29, 30);
			Assert.True(upgrade.boostButton.activeSelf);

			upgrade.OnBoostPressed();
			BoostListItem item = Assert.Single(game.Resolve<BoostPanel>().list.GetComponentsInChildren<BoostListItem>());
			item.OnClick();
			// These frames let the finished upgrade raise the level, refresh the label and post
			// its message.
			EngineLoop.Frames(70);

			Assert.Equal(2, london.Level);
			Assert.Equal("Level 2 > 3", upgrade.LevelLabel.text);
			Assert.Equal(0, player.GetPlayerItem("4").Quantity);
			Assert.Contains("London airport upgraded!", Boot.Messages(game));
			// Flying there, the welcome screen shows London's level, not Paris's.
			Assert.Equal(ServiceResult.Success, player.StartFlight(player.GetFlightInfosForCity("2")));
			EngineLoop.Frames(70);
			Assert.Equal("2", game.Resolve<WelcomeScreen>().cityLevel.text);
		}

		[Fact]
		public void MissingCoinsAreBoughtWithGemsAndThePurchaseGoesOn()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			// Spending 900 coins leaves 100 of the 1000, which is 50 short of London's 150-coin
			// airport.
			Assert.True(player.BuyWithResources(new List<int> { 0, 900 }, "TEST"));

			Boot.ChooseDestination(game, "2");
			game.Resolve<PurchaseAirportPopupContent>().OnButtonPressed();
			ConversionPopupContent conversion = game.Resolve<ConversionPopupContent>();
			Assert.True(conversion.gameObject.activeInHierarchy);
			Assert.Equal("You need 50 more coins. Buy them with gems?", conversion.label.text);
			Assert.Equal("1", conversion.buttonPriceComponent.PriceLabel.text);
			// The conversion costs one gem (20 to 19) and takes coins to 0, because the airport is
			// bought in the same step.
			conversion.OnButtonPressed();

			Assert.Equal(19, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(0, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal(CityStatus.Useable, player.GetCityInfos("2").Status);
			Assert.False(game.Resolve<PopupBox>().gameObject.activeSelf);
		}

		[Fact]
		public void MissingGemsLeadToTheShop()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			// All 20 gems and 1000 coins are spent, so the conversion cannot be paid and the shop
			// popup follows.
			Assert.True(player.BuyWithResources(new List<int> { 20, 1000 }, "TEST"));

			Boot.ChooseDestination(game, "2");
			game.Resolve<PurchaseAirportPopupContent>().OnButtonPressed();
			game.Resolve<ConversionPopupContent>().OnButtonPressed();
			ConversionShopPopupContent shop = game.Resolve<ConversionShopPopupContent>();
			Assert.True(shop.gameObject.activeInHierarchy);
			Assert.Equal("You need 2 more gems.", shop.label.text);
			shop.OnButtonPressed();

			Assert.False(game.Resolve<PopupBox>().gameObject.activeSelf);
			Assert.Equal("Shop", game.Resolve<PanelBox>().titleLabel.text);
			Assert.True(game.Resolve<ShopPanel>().gameObject.activeInHierarchy);
			Assert.Equal(CityStatus.Locked, player.GetCityInfos("2").Status);

			// With gems, a conversion for a part buys the part, not the airport left in the closed popup.
			player.AddResources(new List<int> { 5 }, "TEST");
			// Coins are still 0, so the part purchase opens a conversion of its own. Pressing it
			// must buy only the part.
			game.Resolve<HUDMediator>().LoadHangar();
			game.Resolve<HangarPanel>().OnPurchase();
			game.Resolve<PurchasePartsPanel>().OnPurchasePartClicked();
			game.Resolve<ConversionPopupContent>().OnButtonPressed();
			Assert.Equal(CityStatus.Locked, player.GetCityInfos("2").Status);
			Assert.False(game.Resolve<PopupBox>().gameObject.activeSelf);
		}

		[Fact]
		public void ACityClosedByAnEventRefusesFlightsToAndFromIt()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			Boot.BuyLondon(player);
			EventVO storm = game.Resolve<EventModel>().Get("4");
			// Close marks a city as shut by the storm event, from now until now plus the event's
			// duration.
			void Close(CityInfosVO city)
			{
				city.Status = CityStatus.NotUseable;
				city.Event = storm;
				city.EventStartTime = (int)Zendenor.DateTime.GetUTCTimeInSeconds();
				city.EventEndTime = city.EventStartTime + storm.Duration;
			}
			Close(player.GetCityInfos("2"));
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();

			Boot.ChooseDestination(game, "2");
			ItinaryPanel itinary = game.Resolve<ItinaryPanel>();
			Assert.True(itinary.eventBackground.gameObject.activeSelf);
			Assert.StartsWith("Storm", itinary.eventNameLabel.text);
			// An empty pilot title means the staff panel was never filled, so the take-off stopped
			// at the itinerary.
			Assert.True(string.IsNullOrEmpty(game.Resolve<PlaneStaffPanel>().pilotTitleLabel.text));
			welcome.ShowPlaneConfigPanel();
			Close(player.GetCityInfos("1"));
			// After the departure city "1" is closed too, the plane setup is refused at once and
			// gives the second of exactly two refusal messages. The setup opened before that
			// closure adds none.
			welcome.ShowPlaneConfigPanel();

			Assert.False(game.Resolve<PanelBox>().gameObject.activeSelf);
			Assert.Equal(2, Boot.Messages(game).FindAll(text => text == "This airport is not open yet.").Count);
			Assert.False(player.GetCurrentPlayerAirplane().InFlight);
		}

		[Fact]
		public void NoFreeTerminalAtTheDestinationRefusesTheTakeOff()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			Boot.FlyToLondon(player);
			Assert.True(player.RushPlayerAirplane());
			EngineLoop.Frames(40);
			player.ClaimFlightReward();
			AirplaneVO airplane = game.Resolve<AirplaneModel>().Get("1");
			player.AddAirplane(airplane);
			// After the landing, the current airplane stands in London. The two added airplanes
			// are what leave city "1" with no free terminal, as the message below shows.
			player.AddAirplane(airplane);

			Boot.ChooseDestination(game, "1");

			Assert.Contains("All terminals are in use.", Boot.Messages(game));
			Assert.True(string.IsNullOrEmpty(game.Resolve<PlaneStaffPanel>().pilotTitleLabel.text));
			Assert.Equal("2", player.GetCurrentPlayerAirplane().CurrentCityInfos.Id);
		}

		[Fact]
		public void AnAirplaneWhoseStaffAreAllFlyingCannotTakeOff()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			Boot.FlyToLondon(player);
			// The starting pilot and crew are flying with the first airplane, so the added one has
			// none to take.
			PlayerAirplaneVO second = player.AddAirplane(game.Resolve<AirplaneModel>().Get("1"));
			// The arrow moves the welcome screen to the added airplane before the take-off steps
			// begin.
			game.Resolve<WelcomeScreen>().OnNextAirport();
			EngineLoop.Frames(15);

			Boot.ChooseDestination(game, "2");
			PlaneStaffPanel staff = game.Resolve<PlaneStaffPanel>();
			Assert.Equal("Pilots (0/0)", staff.pilotTitleLabel.text);
			staff.OnNextButton();

			Assert.False(second.InFlight);
			Assert.Null(second.Pilot);
			Assert.Contains("Assign a pilot and a crew first.", Boot.Messages(game));
		}
	}
}
