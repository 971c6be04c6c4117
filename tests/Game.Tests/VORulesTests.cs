/*
 * Checks the timed and level rules of the staff and flight value objects against the live UTC
 * clock from Now. Pilot supplies three-level tables that tie XP thresholds to energy, quality and
 * cost.
 */
using System.Collections.Generic;
using Xunit;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;

namespace Game.Tests
{
	// The timed and level rules of the player-state value objects that the jobs rest on.
	public class VORulesTests
	{
		static int Now()
		{
			return (int)Zendenor.DateTime.GetUTCTimeInSeconds();
		}

		static StaffVO Pilot()
		{
			return new StaffVO() {
				Id = "1",
				Type = 1,
				XPlvl = new List<int>() { 0, 100, 250 },
				ENERGYlvl = new List<int>() { 5, 6, 8 },
				QLTYlvl = new List<int>() { 10, 20, 30 },
				COSTlvl = new List<int>() { 40, 50, 60 }
			};
		}

		[Fact]
		public void StaffEnergyComesBackOverTimeUpToItsMaximum()
		{
			// One point a minute; 1 point left two minutes ago.
			PlayerStaffInfosVO staff = new PlayerStaffInfosVO(Pilot(), 0, 0, 1f, Now() - 120, 60, StaffStatus.Available);
			// 1 point plus 120 seconds at 60 seconds a point gives 3; the upper bound allows for
			// up to two seconds of clock drift.
			Assert.InRange(staff.Energy, 3f, 3f + 2f / 60);
			Assert.InRange(staff.NextRefillRemainingTime, 58, 60);

			// An hour would add 60 points, so the result shows the cap at the level-1 energy of 5.
			staff = new PlayerStaffInfosVO(Pilot(), 0, 0, 1f, Now() - 3600, 60, StaffStatus.Available);
			Assert.Equal(5f, staff.Energy);
			Assert.Equal(0, staff.NextRefillRemainingTime);

			staff.AddEnergy(-4);
			Assert.InRange(staff.Energy, 1f, 1f + 2f / 60);
		}

		[Fact]
		public void StaffXPCrossesLevelsByTheLevelTable()
		{
			// 90 XP against thresholds 0, 100 and 250 sits at level 1, 90 percent toward 100.
			PlayerStaffInfosVO staff = new PlayerStaffInfosVO(Pilot(), 90, 0, float.MaxValue, 0, 60, StaffStatus.Available);
			Assert.Equal(1, staff.Level);
			Assert.Equal(0.9f, staff.XPPercent, 3);
			Assert.Equal(2, staff.ComputeLevel(20));
			// 110 XP is 10 of the 150 between 100 and 250.
			Assert.Equal(10f / 150, staff.ComputeXPPercent(20), 3);

			staff.AddXP(20);
			Assert.Equal(2, staff.Level);
			Assert.Equal(6, staff.MaxEnergy);
			Assert.Equal(20, staff.TotalQuality);
			Assert.False(staff.IsMaxLevel);

			// Beyond 250 the level stops at 3, the table's last.
			staff.AddXP(1000);
			Assert.Equal(3, staff.Level);
			Assert.True(staff.IsMaxLevel);
			Assert.Equal(1f, staff.XPPercent);
		}

		[Fact]
		public void FlightRemainingTimeCountsDownAndShrinksByItsBonus()
		{
			int now = Now();
			// Started 100 seconds ago and ending in 500, the flight lasts 600 seconds with 500
			// left.
			PlayerFlightVO flight = new PlayerFlightVO(null, now - 100, now + 500, 0, 0, 10, 20, new List<int>() { 0, 100 }, 5, 50, 0, 0f);
			Assert.Equal(600, flight.FlightTime);
			Assert.InRange(flight.RemainingTime, 499, 500);

			// Bonus seconds come off the remaining time: 500 minus 150 leaves 350.
			flight.BonusTime += 150;
			Assert.InRange(flight.RemainingTime, 349, 350);

			flight.BonusTime += flight.RemainingTime;
			Assert.Equal(0, flight.RemainingTime);
		}
	}
}
