/*
 * Relays the player's choice of the pilot or crew category to whoever assigned OnStaffCategory,
 * passing the matching ManageStaffPanel.StaffFilter; the close button goes back through OnBack.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.Views.Components;
using System;
using Zenject;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class StaffCategoryPanel : BasePanel
	{
		#region Unity properties
		public Text panelTitle;
		#endregion
		#region Propertieds
		public Action<ManageStaffPanel.StaffFilter> OnStaffCategory;
		#endregion
		
		public void OnCloseButton()
		{
			OnBack();
		}

		public void PilotCategoryButton()
		{
			// With no subscriber set, the category buttons do nothing.
			if (OnStaffCategory != null)
				OnStaffCategory(ManageStaffPanel.StaffFilter.Pilot);
		}

		public void CrewCategoryButton()
		{
			if (OnStaffCategory != null)
				OnStaffCategory(ManageStaffPanel.StaffFilter.Crew);
		}

	}
}
