using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;

namespace Game.Tests
{
	public class OfficeJobTests
	{
		readonly ITestOutputHelper output;
		public OfficeJobTests(ITestOutputHelper output) { this.output = output; }

		[Fact]
		public void Explore()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			output.WriteLine("level " + player.Level + " rl " + player.RewardLeaderboard + " ftue " + player.FTUEEnabled);
			for (int n = 0; n < 12; n++)
			{
				PlayerAirplaneVO a = player.GetCurrentPlayerAirplane();
				string target = a.CurrentCityInfos.Id == "1" ? "2" : "1";
				FlightVO f = player.GetFlightInfosForCity(target);
				output.WriteLine("flight time " + f.FlightTime + " reward " + string.Join(",", f.BaseReward) + " " + player.StartFlight(f));
				output.WriteLine("rush " + player.RushChanceOfSuccess + " " + player.RushPlayerAirplane());
				int i = 0;
				for (; i < 200 && !a.InClaimState; i++) EngineLoop.Frame();
				output.WriteLine("frames " + i);
				player.ClaimFlightReward();
				output.WriteLine("level " + player.Level + " rl " + player.RewardLeaderboard);
			}
		}
	}
}
