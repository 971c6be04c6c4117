/*
 * Shows the current airplane's city and animates passengers boarding it. Show runs Init, which
 * reads the airplane from the player model, sets the city sprite, name and level, offers the first
 * popularity item if any, and starts the FillPlane coroutine. FillPlane raises count in steps
 * toward passengers, and RefreshView draws both labels from count after each step. Activate and
 * Deactivate only attach and detach the boost item's click handler; applying a boost reruns Init
 * to restart the animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.VO;
using Zenject;
using System;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class PlaneBoardingPanel: BasePanel
	{
		public Action OnNext;

		[Inject]
		private PlayerModel playerModel;
		[Inject]
		private AirlineTycoonConfig config;
		[Inject]
		private AudioManager audioManager;
		[Inject]
		protected EventsManager eventsManager;

		public Text titeLabel;
		public Text noItemLabel;
		public BoostListItem boostListItem;
		public Text CityPassengersLabel;
		public Text PlanePassengersLabel;
		public Image airport;
		public Text Level; 

		/// <summary>
		/// Number to board: the smaller of plane capacity and the city's truncated passenger count,
		/// e.g. capacity 150 and 200.7 waiting gives 150.
		/// </summary>
		private int passengers;
		/// <summary>
		/// Passengers boarded so far in the animation; fractional while it runs.
		/// </summary>
		private float count;
		private float animLength = 1f;

		public override void Show()
		{
			base.Show();
			Init();
		}

		public override void Activate()
		{
			boostListItem.Click += OnItemSelected;
		}

		public override void Deactivate()
		{
			boostListItem.Click -= OnItemSelected;
		}

		private void OnItemSelected(BoostListItem obj)
		{
			var airplane = playerModel.GetCurrentPlayerAirplane();
			// A boost is only applied while the city is below its passenger maximum; at or above
			// it a negative system message is shown and the item is kept.
			if((int)airplane.CurrentCityInfos.Passengers < airplane.CurrentCityInfos.MaxPassengers)
			{
				playerModel.ApplyItemToTarget(ItemTarget.Popularity, obj.PlayerItem.Item.Id);
				obj.Decrement();
				Init();
			}
			else
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_21".ToLocalizedString() , SystemMessageEventArgs.MessageType.Negative));
			}
		}

		public void RefreshDemand()
		{
			count = 0;
			var airplane = playerModel.GetCurrentPlayerAirplane();
			passengers = Mathf.Min(airplane.Airplane.Capacity, (int)airplane.CurrentCityInfos.Passengers);
			StartCoroutine(FillPlane());
		}

		private void Init()
		{
			count = 0;
			var airplane = playerModel.GetCurrentPlayerAirplane();
			passengers = Mathf.Min(airplane.Airplane.Capacity, (int)airplane.CurrentCityInfos.Passengers);
			UpdateCitySprite(airplane.CurrentCityInfos.City.Prefab);

			playerModel.SelectedCityId = airplane.CurrentCityInfos.City.Id;

			titeLabel.text = airplane.CurrentCityInfos.City.Name.ToLocalizedString() ;
			Level.text = airplane.CurrentCityInfos.Level.ToString();

			var items = playerModel.GetAvailableItems(ItemTarget.Popularity);
			if(items.Count > 0)
			{
				boostListItem.gameObject.SetActive(true);
				boostListItem.Init(ItemTarget.Popularity, items[0]);
				noItemLabel.gameObject.SetActive(false);
			}
			else
			{
				boostListItem.gameObject.SetActive(false);
				noItemLabel.gameObject.SetActive(true);
				noItemLabel.text = string.Format( "ATM_GENERAL_PANEL_175".ToLocalizedString(), "ATM_GENERAL_ITEM_30".ToLocalizedString());
			}
			RefreshView();
			StartCoroutine(FillPlane());
		}

		private void RefreshView()
		{
			var airplane = playerModel.GetCurrentPlayerAirplane();
			// The city label shows passengers still waiting after boarding, turning red once none
			// are left.
			CityPassengersLabel.text = ((int)airplane.CurrentCityInfos.Passengers - (int)count) + "/" + airplane.CurrentCityInfos.MaxPassengers;
			if ((int)airplane.CurrentCityInfos.Passengers - (int)count <= 0)
			{
				CityPassengersLabel.text = "<color=#ff0000ff>" + CityPassengersLabel.text + "</color>";
			}
			PlanePassengersLabel.text = (int)count + "/" + airplane.Airplane.Capacity;
		}

		private IEnumerator FillPlane()
		{
			yield return new WaitForSeconds(0.5f);
			// Up to 25 passengers boards one per step; larger counts use 35 steps, e.g. 100
			// passengers adds about 2.857 per step, taking about 0.5 + 35 × 0.025 = 1.375 seconds.
			var numberOfSteps = (passengers <= 25) ? passengers : 35;
			var stepDuration = 0.025f;
			
			for(var i = 0; i < numberOfSteps; i++)
			{
				audioManager.PlaySound(SoundList.ATM_SFX_PASSENGER_COUNT);
				count += (float)passengers/numberOfSteps;
				RefreshView();
				yield return new WaitForSeconds(stepDuration);
			}
			// Snapping to the exact total removes the float error left by the fractional steps.
			count = passengers;
			RefreshView();
		}

		private void UpdateCitySprite(string prefabName)
		{

			// Prefab names not matched below keep sprite index 0.
			var spriteIndex = 0; 

			switch(prefabName)
			{
				case "NA_Airport":
					spriteIndex = 0;
					break;
				case "AS_Airport":
					spriteIndex = 1;
					break;
				case "EU_Airport":
					spriteIndex = 2;
					break;
				case "SA_Airport":
					spriteIndex = 3;
					break;
				case "OC_Airport":
					spriteIndex = 4;
					break;
				case "AR_Airport":
					spriteIndex = 5;
					break;
				case "AF_Airport":
					spriteIndex = 6;
					break;
			}


			airport.sprite = config.airportSprites[spriteIndex];
			airport.SetNativeSize();
		}

		public void ShowNextPanel()
		{
			if(OnNext != null)
			{
				OnNext();
			}
		}

	} 
}
