/*
 * Holds one staff member's info, the panel mode and a flag marking whether that member is the
 * current staff.
 */
using Zendenor;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.VO;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class StaffData
	{
		public PlayerStaffInfosVO vo;
		public ManageStaffPanel.StaffPanelMode mode;
		public bool isCurrentStaff;
	}
}
