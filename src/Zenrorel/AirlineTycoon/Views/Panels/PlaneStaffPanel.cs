/*
 * Lets the player pick one available pilot and one available crew for the current airplane before
 * moving on. Show snapshots both lists, resets the cursors to zero and assigns the first entry of
 * each. The arrow handlers then move a cursor with wrap-around, and every move assigns the shown
 * staff member to the airplane at once and redraws the quality rating.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class PlaneStaffPanel : BasePanel
	{
		/// <summary>
		/// Called by ShowNextPanel once the staff check passes; nothing happens if no handler is
		/// set.
		/// </summary>
		public Action OnNext;
		public Text pilotTitleLabel;
		public Text crewTitleLabel;
		public CrewListItem crewListItem;
		public CrewListItem pilotListItem;

		public Image previousCrewButtonImage;
		public Image nextPilotButtonImage;
		public Image previousPilotButtonImage;
		public Image nextCrewButtonImage;
		public QualityRatingComponent qualityRatingComponent;

		[Inject]
		private PlayerModel playerModel;
		[Inject]
		private EventsManager eventsManager;

		[Inject]
		private Configs.AirlineTycoonConfig config;
		/// <summary>
		/// Filled in Init and not refreshed while the panel stays open, so the cursors index into
		/// these lists.
		/// </summary>
		private IList<VO.PlayerStaffInfosVO> listPilot;
		private IList<VO.PlayerStaffInfosVO> listCrew;
		private int pilotIndex;
		private int crewIndex;
		public override void Show()
		{
			base.Show();
			Init();
			RefreshView();
		}

		private void Init()
		{
			log.Debug(this + " Refresh");
			listPilot = playerModel.GetPlayerStaffInfos(StaffType.Pilot, StaffStatus.Available);
			listCrew = playerModel.GetPlayerStaffInfos(StaffType.Crew, StaffStatus.Available);
			pilotIndex = 0;
			crewIndex = 0;

			// Sprites 0 and 1 are used when there is something to browse, and 2 and 3 when the
			// list holds one entry or none; in that case the arrow handlers refuse to move.
			if (listCrew.Count > 1)
			{
				previousCrewButtonImage.sprite = config.airplaneButtonsSprites[0];
				nextCrewButtonImage.sprite = config.airplaneButtonsSprites[1];
			}
			else
			{
				previousCrewButtonImage.sprite = config.airplaneButtonsSprites[2];
				nextCrewButtonImage.sprite = config.airplaneButtonsSprites[3];
			}

			if (listPilot.Count > 1)
			{
				previousPilotButtonImage.sprite = config.airplaneButtonsSprites[0];
				nextPilotButtonImage.sprite = config.airplaneButtonsSprites[1];
			}
			else
			{
				previousPilotButtonImage.sprite = config.airplaneButtonsSprites[2];
				nextPilotButtonImage.sprite = config.airplaneButtonsSprites[3];
			}

			// A zero increment keeps the cursor at 0 but still assigns the first entry and fills
			// the title label.
			UpdateCrew(0);
			UpdatePilot(0);
		}

		private void RefreshView()
		{
			// The float cast on the first operand avoids integer division, so a total of 30
			// against a maximum of 40 gives 0.75, not 0.
			qualityRatingComponent.Refresh((float)playerModel.GetCurrentPlayerAirplane().TotalQuality / playerModel.MaxQuality);
		}

		public void OnNextButton()
		{
			ShowNextPanel();
		}

		public void OnNextCrewButton()
		{
			// With one entry or none, a negative system message is shown instead of moving the
			// cursor; the other three arrow handlers apply the same rule.
			if (listCrew.Count <= 1)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_14".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				UpdateCrew(1);
			}
		}

		public void OnPreviousCrewButton()
		{
			if (listCrew.Count <= 1)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_14".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				UpdateCrew(-1);
			}
		}

		public void OnPreviousPilotButton()
		{
			if (listPilot.Count <= 1)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_14".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				UpdatePilot(-1);
			}
		}

		public void OnNextPilotButton()
		{
			if (listPilot.Count <= 1)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_14".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				UpdatePilot(1);
			}
		}

		private void UpdatePilot(int increment)
		{
			pilotIndex += increment;
			// With 3 pilots, +1 from index 2 gives 3 and wraps to 0, and -1 from 0 gives -1 and
			// wraps to 2. An empty list leaves the index at 0.
			if (pilotIndex >= listPilot.Count)
			{
				pilotIndex = 0;
			}
			else if (pilotIndex < 0)
			{
				pilotIndex = listPilot.Count - 1;
			}

			if (listPilot.Count > 0)
			{
				// Assignment happens on every browse step, so the pilot on screen is already on
				// the airplane.
				playerModel.AssignStaffToAirplane(StaffType.Pilot, listPilot[pilotIndex].Id);
				pilotListItem.InitWithoutMode(listPilot[pilotIndex]);
			}
			else
			{
				pilotListItem.Disable();
			}

			// The label shows a one-based position, such as "(1/3)" for index 0, while an empty
			// list shows "(0/0)".
			var index = pilotIndex;
			if (listPilot.Count > 0)
			{
				index = index + 1;
			}
			pilotTitleLabel.text = "ATM_GENERAL_PANEL_2".ToLocalizedString() + " (" + index + "/" + listPilot.Count + ")";
			RefreshView();
		}

		private void UpdateCrew(int increment)
		{
			// Applies the same wrap-around, assignment and label rules as UpdatePilot, using the
			// crew list.
			crewIndex += increment;
			if (crewIndex >= listCrew.Count)
			{
				crewIndex = 0;
			}
			else if (crewIndex < 0)
			{
				crewIndex = listCrew.Count - 1;
			}

			if (listCrew.Count > 0)
			{
				playerModel.AssignStaffToAirplane(StaffType.Crew, listCrew[crewIndex].Id);
				crewListItem.InitWithoutMode(listCrew[crewIndex]);
			}
			else
			{
				crewListItem.Disable();
			}


			var index = crewIndex;
			if (listCrew.Count > 0)
			{
				index = index + 1;
			}
			crewTitleLabel.text = "ATM_GENERAL_PANEL_3".ToLocalizedString() + " (" + index + "/" + listCrew.Count + ")";
			RefreshView();
		}

		public void ShowNextPanel()
		{
			var playerAirplane = playerModel.GetCurrentPlayerAirplane();
			// Both slots must be filled and neither member may have status InUse; otherwise a
			// negative message is shown and OnNext is not called.
			if (playerAirplane.Pilot != null && playerAirplane.Pilot.Status != StaffStatus.InUse &&
				playerAirplane.Crew != null && playerAirplane.Crew.Status != StaffStatus.InUse)
			{
				if (OnNext != null)
				{
					OnNext();
				}
			}
			else
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_2".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
			}
		}
	}
}
