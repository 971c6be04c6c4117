/*
 * Boots the game through Boot.Game and reads the container through an injected holder class. It
 * checks that each model holds one entry per row of its data table and that the player starts from
 * the default save. Another test writes a save, then boots again on the same data folder to read
 * it back. A third spends currency to check the shortfall report.
 */
using System.Collections.Generic;
using Google2u;
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Data;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;

namespace Game.Tests
{
	// The game data tables and the GAME_LOADED task that fills the models and loads the save.
	public class GameDataTests
	{
		// What the tests look at in a game.
		class Game
		{
			/// <summary>
			/// These fields are filled by Instantiate from the booted container, and the null
			/// initialisers only hold until then.
			/// </summary>
			[Inject] public PlayerModel Player = null;
			[Inject] public GameConfigVO Config = null;
			[Inject] public AirplaneModel Airplanes = null;
			[Inject] public CityModel Cities = null;
			[Inject] public PartModel Parts = null;
			[Inject] public ItemModel Items = null;
			[Inject] public StaffModel Staff = null;
			[Inject] public ServiceModel Services = null;
			[Inject] public FacilityModel Facilities = null;
			[Inject] public QuestModel Quests = null;
			[Inject] public EventModel Events = null;
			[Inject] public CalendarModel Calendars = null;
			[Inject] public ReferralModel Referrals = null;
			[Inject] public AdRewardModel AdRewards = null;
			[Inject] public AchievementModel Achievements = null;
		}

		// A game booted as the host does, seen through the container.
		static Game Boot(bool fresh = true)
		{
			// Instantiate creates the holder in the game's container, which fills its [Inject]
			// fields.
			return (Game)Tests.Boot.Game(fresh).Instantiate(typeof(Game));
		}

		[Fact]
		public void TheTaskFillsEveryModelAndLoadsTheDefaultSave()
		{
			Game game = Boot();

			Assert.Equal(AirplanesList.Instance.Rows.Count, game.Airplanes.Count);
			Assert.Equal(CityList.Instance.Rows.Count, game.Cities.Count);
			Assert.Equal(PartList.Instance.Rows.Count, game.Parts.Count);
			Assert.Equal(ItemList.Instance.Rows.Count, game.Items.Count);
			Assert.Equal(StaffList.Instance.Rows.Count, game.Staff.Count);
			Assert.Equal(ServicesList.Instance.Rows.Count, game.Services.Count);
			Assert.Equal(FacilityList.Instance.Rows.Count, game.Facilities.Count);
			Assert.Equal(QuestTemplateList.Instance.Rows.Count, game.Quests.Count);
			Assert.Equal(Google2u.EventList.Instance.Rows.Count, game.Events.Count);
			Assert.Equal(CalendarList.Instance.Rows.Count, game.Calendars.Count);
			Assert.Equal(ReferralList.Instance.Rows.Count, game.Referrals.Count);
			Assert.Equal(AdRewardList.Instance.Rows.Count, game.AdRewards.Count);
			Assert.Equal(AchievementList.Instance.Rows.Count, game.Achievements.Count);
			// Calendar contents sit under their calendars, so they are summed across all calendars
			// to match the content table.
			int contents = 0;
			foreach (CalendarVO calendar in game.Calendars.Get())
			{
				contents += game.Calendars.GetCalendarContent(calendar.Id).Count;
			}
			Assert.Equal(CalendarContentList.Instance.Rows.Count, contents);
			Assert.Equal(GameConfig.Instance.Rows[0]._RevenueLVL, game.Config.RevenueLVL);

			DefaultSaveGameRow save = DefaultSaveGame.Instance.Rows[0];
			PlayerModel player = game.Player;
			Assert.Equal(save._StartingCity, player.DefaultCity.Id);
			// Resources are indexed by ResourceType, in the same order as the lists passed to
			// BuyWithResources and AddResources.
			Assert.Equal(save._Resources[(int)ResourceType.HardCurrency], player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(save._Resources[(int)ResourceType.SoftCurrency], player.GetResources(ResourceType.SoftCurrency));
			PlayerAirplaneVO airplane = Assert.Single(player.GetPlayerAirplanes());
			Assert.Equal(save._Airplanes[0], airplane.Airplane.Id);
			// Staff entry 0 is the pilot and entry 1 is the crew.
			Assert.Equal(save._Staff[0], airplane.Pilot.Id);
			Assert.Equal(save._Staff[1], airplane.Crew.Id);
			Assert.Equal(save._StartingCity, airplane.CurrentCityInfos.Id);
			Assert.Same(airplane, player.GetCurrentPlayerAirplane());
		}

		[Fact]
		public void ASecondGameLoadsTheFirstGamesSave()
		{
			Game game = Boot();
			PlayerModel first = game.Player;
			first.AddResources(new List<int> { 5, 250 }, "TEST");
			first.AddAirplane(game.Airplanes.Get("4"));
			// ForceSave writes the first game's changes, so the data file read next holds them.
			first.ForceSave(false);
			// A save from a newer version of the game loads as well.
			CryptedXMLFileData data = new CryptedXMLFileData();
			data.Load(null);
			data.Remove("Version");
			data.Remove("ts");
			data.AddInt("Version", PlayerSaveGame.targetVersion + 1);
			// The file is rewritten with its Version one above PlayerSaveGame.targetVersion, and
			// "ts" is dropped along with the old Version.
			data.Save(null);

			// This boot is not fresh: the data folder is kept, so the second game loads the file
			// just written.
			PlayerModel second = Boot(false).Player;
			Assert.Equal(first.GetResources(ResourceType.HardCurrency), second.GetResources(ResourceType.HardCurrency));
			Assert.Equal(first.GetResources(ResourceType.SoftCurrency), second.GetResources(ResourceType.SoftCurrency));
			List<string> firstAirplanes = new List<string>();
			foreach (PlayerAirplaneVO airplane in first.GetPlayerAirplanes())
			{
				firstAirplanes.Add(airplane.Id + " " + airplane.Airplane.Id);
			}
			List<string> secondAirplanes = new List<string>();
			foreach (PlayerAirplaneVO airplane in second.GetPlayerAirplanes())
			{
				secondAirplanes.Add(airplane.Id + " " + airplane.Airplane.Id);
			}
			// Two airplanes, the default one and airplane "4", appear in the same order with the
			// same ids.
			Assert.Equal(2, secondAirplanes.Count);
			Assert.Equal(firstAirplanes, secondAirplanes);
		}

		[Fact]
		public void BuyWithResourcesRefusesWithoutEnoughAndTakesTheCostOtherwise()
		{
			PlayerModel player = Boot().Player;
			int hard = player.GetResources(ResourceType.HardCurrency);
			int soft = player.GetResources(ResourceType.SoftCurrency);

			Assert.False(player.BuyWithResources(new List<int> { 0, soft + 1 }, "TEST"));
			Assert.Equal(hard, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(soft, player.GetResources(ResourceType.SoftCurrency));
			// The refused purchase reports the shortfall per resource: 0 gems and 1 coin.
			Assert.Equal(new List<int> { 0, 1 }, player.LastMissingResources);

			Assert.True(player.BuyWithResources(new List<int> { 2, 300 }, "TEST"));
			Assert.Equal(hard - 2, player.GetResources(ResourceType.HardCurrency));
			Assert.Equal(soft - 300, player.GetResources(ResourceType.SoftCurrency));
		}
	}
}
