/*
 * Boots the game through Boot.Game and checks the state right after start-up: the welcome screen
 * is active and shows the player's airplane and current city, the HUD shows both currencies, and
 * FTUE is off.
 */
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Screens;

namespace Game.Tests
{
	// The start: the two scenes, the data, the save, the server and the start-up coroutine.
	public class StartTests
	{
		[Fact]
		public void TheWelcomeScreenShowsThePlayersAirplaneAndTheHudItsResources()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			WelcomeScreen welcome = game.Resolve<WelcomeScreen>();
			HUDMediator hud = game.Resolve<HUDMediator>();

			Assert.True(welcome.gameObject.activeInHierarchy);
			Assert.Equal("Plane 01", welcome.planeNameLabel.text);
			// Containment rather than equality, so the label may hold more than the localized city
			// name.
			Assert.Contains(Language.Get(player.GetCurrentPlayerAirplane().CurrentCityInfos.City.Name), welcome.toCityNameLabel.text);
			Assert.Equal("1,000", hud.softCurrencyLabel.text);
			Assert.Equal("20", hud.hardcurrencyLabel.text);
			Assert.False(player.FTUEEnabled);
		}
	}
}
