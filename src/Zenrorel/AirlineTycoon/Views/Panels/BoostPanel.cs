/*
 * Shows the boost items the player owns for one kind of target (staff, airport, flight, plane,
 * facility or an airplane service) and applies a tapped item to that target through the player
 * model. SetData clears the previous list, records the target, sets up the header for it and fills
 * the list with owned items whose quantity is above zero. The staff mode and the timed modes
 * subscribe to the time manager's per-second tick. On each tick the panel re-reads the model and
 * redraws the energy slots or the progress timer, and it calls OnBackButton once a timed countdown
 * has finished. UnloadContent runs on every SetData and on Deactivate, and it removes that
 * subscription and the item click handlers and destroys the rows.
 */
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	using Zendenor.Events;
	
	using Configs;
	using DG.Tweening;
	
	using Models;
	
	using System;
	using System.Collections.Generic;
	
	using UnityEngine;
	using UnityEngine.UI;
	
	using Views.Components;
	
	using VO;
	
	using Zenject;

	/// <summary>
	/// Needs SetData to pick a target; Show then re-applies the level tint, pushes the timer again
	/// and sets the scroll lock for that target.
	/// </summary>
	public class BoostPanel : BasePanel
	{
		/// <summary>
		/// Parent of the item rows; UnloadContent destroys every child under it, not only the rows
		/// FillView created.
		/// </summary>
		public VerticalLayoutGroup list;
		public ProgressTimerComponent timerComponent;
		public Text servicesNameLabel;
		public GameObject staff;
		public GameObject airplane;
		public GameObject facility;
		public GameObject service;
		public GameObject city;
		public GameObject quality;
		public GameObject timer;
		public Text qualityLabel;
		public Image staffPicture;
		public Image servicePicture;
		public Image airplanePicture;
		public Image cityPicture;
		public Text cityLevel;
		public QualityRatingComponent qualityRatingComponent;
		public Text closeButtonLabel;
		public Text noItemsLabel;
		public Text nameLabel;
		public PriceComponent costValueLabel;
		public Text levelLabel;
		public Slider levelSlider;
		public Text staffQualityLabel;
		/// <summary>
		/// RefreshEnergy switches each child of EnergyContainer between these two sprites, and a
		/// switch from disabled to enabled is what triggers the refill particles.
		/// </summary>
		public Sprite EnabledEnergySprite;
		public Sprite DisabledEnerySprite;
		public Transform EnergyContainer;
		public Text EnergyTimerLabel;
		public RectTransform scrollRectArea;
		public ScrollRect scrollRect;
		/// <summary>
		/// Tint applied to every entry of elementsToDisable while the player level is 3 or lower,
		/// white otherwise.
		/// </summary>
		public Color disabledColor;
		public Graphic[] elementsToDisable;
		/// <summary>
		/// Run by StoreButtonPressed once the player meets the store level; if it is unset, nothing
		/// happens.
		/// </summary>
		public Action Store;

		/// <summary>
		/// playerModel and model are both injected as PlayerModel; level and FTUE checks read
		/// playerModel, while item, staff, airplane and city data come from model.
		/// </summary>
		[Inject]
		private PlayerModel playerModel;

		[Inject]
		private EventsManager eventsManager;

		[Inject]
		private HUD.HUDMediator hud;

		[Inject]
		private global::AirlineTycoon.AnalyticsManager analyticsManager;

		[Inject]
		private AirlineTycoonConfig config;

		[Inject]
		private Managers.TimeManager timeManager;

		[Inject]
		private PlayerModel model;

		/// <summary>
		/// Creates the BoostListItem rows for FillView.
		/// </summary>
		[Inject]
		private BoostListItem.Factory itemFactory;

		/// <summary>
		/// Rows created by FillView, kept so their Click handlers can be removed on unload and
		/// their state refreshed after each use.
		/// </summary>
		private readonly List<BoostListItem> items = new List<BoostListItem>();
		
		/// <summary>
		/// Target set by the last SetData; it decides the header mode, the per-tick behavior and
		/// how the panel refreshes after an item is applied.
		/// </summary>
		private ItemTarget type;

		/// <summary>
		/// Duration and time left passed to the timer component; each timed mode reloads both from
		/// the model before calling RefreshTimer.
		/// </summary>
		private int totalTime = 10;
		
		private int remainingTime;
		
		/// <summary>
		/// Set when a boost is applied to a timed target. The next tick then does not close the
		/// panel even if time has run out, and it clears the flag, so the panel can close on the
		/// tick after that at the earliest.
		/// </summary>
		private bool doNotClose;

		/// <summary>
		/// Sum of the quantities of the listed items, not the row count; the no-items label is
		/// shown while it is zero.
		/// </summary>
		private int itemsCount;

		/// <summary>
		/// Staff XP, energy and level as last seen; UpdateStaff compares against these to detect an
		/// XP change and count the levels gained.
		/// </summary>
		private float playerStaffXP;

		private float playerStaffEnergy;

		private int playerStaffLevel;

		public override void Activate()
		{
			base.Activate();
		}

		public override void Deactivate()
		{
			base.Deactivate();
			
			// Dropping the tick subscription here stops the hidden panel from reacting to the time
			// manager.
			UnloadContent();
		}

		public override void Show()
		{
			base.Show();
			
			this.UpdateDisabledElements();
			
			// SetData may run before the panel is displayed, and RefreshTimer returns early then,
			// so the timer is pushed again here.
			this.RefreshTimer(false);
			
			// List scrolling is turned off while FTUEEnabled is true.
			this.scrollRect.vertical = !this.playerModel.FTUEEnabled;
		}

		private void UpdateDisabledElements()
		{
			var color = this.playerModel.Level <= 3 ? this.disabledColor : Color.white;

			foreach (var graphic in this.elementsToDisable)
			{
				graphic.color = color;
			}
		}

		/// <summary>
		/// Unloading first removes the old tick handler and rows before the new mode subscribes
		/// again, so the panel keeps a single tick subscription.
		/// </summary>
		public void SetData(ItemTarget type)
		{
			this.UnloadContent();
			
			this.type = type;
			
			this.LoadContent();
		}

		public void StoreButtonPressed()
		{
			// Below the required level an alert is broadcast and the Store callback is not run.
			if (this.playerModel.Level < PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE)
			{
				// displaying an alert about the unlock condition
				this.eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new Events.SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE), Events.SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				this.OnStore();	
			}
		}

		private void OnStore()
		{
			if (this.Store != null) 
			{
				this.Store();
			}
		}

		private void LoadContent()
		{
			// Staff mode gets a taller scroll area (745 high, offset -38) than every other target
			// (573 high, offset -124).
			if(this.type == ItemTarget.Staff)
			{
				// Ajust the size of the scroll area based on the mode
				this.scrollRectArea.anchoredPosition = new Vector2(0f, -38f);
				
				this.scrollRectArea.sizeDelta = new Vector2(1050f, 745f);
			}
			else
			{
				// Ajust the size of the scroll area based on the mode
				this.scrollRectArea.anchoredPosition = new Vector2(0f, -124f);
				
				this.scrollRectArea.sizeDelta = new Vector2(1050f, 573f);
			}

			// Display the appropriate header info
			switch(this.type)
			{
				case ItemTarget.Airport:
				{
					this.SetAirportMode();
				}
				break;
				
				case ItemTarget.Flight:
				{
					this.SetFlightMode();
				}
				break;
				
				case ItemTarget.Plane:
				{
					this.SetAirplaneMode();
				}
				break;
				
				case ItemTarget.OfficeFacility:
				case ItemTarget.MapFacility:
				case ItemTarget.HangarFacility:
				{
					this.SetFacilityMode();
				}
				break;
				
				case ItemTarget.Seats:
				case ItemTarget.Food:
				case ItemTarget.Medias:
				{
					this.SetServiceMode();
				}
				break;
				
				case ItemTarget.Staff:
				{
					this.SetStaffMode();
				}
				break;
			}

			// filling the list
			this.FillView(this.type, this.model.GetAvailableItems(this.type));
		}
		
		/// <summary>
		/// Loads the staff baseline and subscribes to the tick so the energy slots keep refilling
		/// while the panel is shown.
		/// </summary>
		private void SetStaffMode()
		{
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_4".ToLocalizedString();
			
			// activate relevant elements
			this.timer.SetActive(false);
			this.city.SetActive(false);
			this.facility.SetActive(false);
			this.airplane.SetActive(false);
			this.service.SetActive(false);
			this.quality.SetActive(true);
			this.staff.SetActive(true);

			this.GetStaffData();

			// Subscribing to the events
			this.timeManager.SecondElapsed += this.OnSecondElapsed;
		}

		/// <summary>
		/// Builds a tween sequence without playing it. The fill first turns white. For each gained
		/// level the slider fills to 1, resets to 0, and the label shows the next level with a
		/// pulse and particles. The slider then moves to toXP and the fill returns to color. A
		/// levelGain of zero or less adds no fill steps.
		/// </summary>
		private Sequence UpdateStaffLevel(Slider slider, Text levelLabel, float toXP, int currentLevel, int levelGain, Color color)
		{
			var sequence = DOTween.Sequence();

			// Update the color for the level gain animation
			sequence.Append(slider.fillRect.GetComponent<Image>().DOColor(Color.white, 0.25f).SetEase(Ease.InOutCubic));

			var levels = levelGain;

			while(levels > 0)
			{
				levels--;

				sequence.Append(slider.DOValue(1f, 0.3f).SetDelay(0.1f).SetEase(Ease.InOutCubic).OnComplete(() =>
				{
					slider.value = 0f;

					// Every callback shares the captured currentLevel, so they count up in turn:
					// starting at level 4 with a gain of 2, the label reads 5 and then 6.
					currentLevel++;

					levelLabel.text = currentLevel.ToString();

					// Stops any pulse still running from the previous level so the scale restarts
					// from one.
					DOTween.Kill(levelLabel.transform);

					levelLabel.transform.localScale = Vector3.one;
					levelLabel.transform.DOScale(1.1f, 0.1f).SetLoops(2, LoopType.Yoyo);

					this.hud.PlayGenericParticles(levelLabel.transform.position);
				}));
			}

			sequence.Append(slider.DOValue(toXP, 0.3f));

			sequence.Append(slider.fillRect.GetComponent<Image>().DOColor(color, 0.25f).SetEase(Ease.InOutCubic));
			
			return sequence;
		}

		/// <summary>
		/// Runs after an item is applied to staff. It redraws the energy slots with particles and
		/// animates any XP change starting from the cached level. It then stores the model's values
		/// as the new baseline.
		/// </summary>
		private void UpdateStaff()
		{
			this.RefreshEnergy(true);

			var staff = this.model.SelectedStaff;

			if(!staff.XP.Equals(this.playerStaffXP))
			{
				var levelGain = staff.Level - this.playerStaffLevel;

				var sequence = this.UpdateStaffLevel(this.levelSlider, this.levelLabel, staff.XPPercent, this.playerStaffLevel, levelGain, this.config.levelSliderColor);
				
				sequence.Play();

				// The positive message is broadcast only when at least one level was gained, not
				// on an XP change alone.
				if(levelGain > 0)
				{
					this.eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new Events.SystemMessageEventArgs("ATM_ALERT_POSITIVE_6".ToLocalizedString(), Events.SystemMessageEventArgs.MessageType.Positive));
				}
			}

			this.playerStaffEnergy = staff.Energy;

			this.playerStaffXP = staff.XP;

			this.playerStaffLevel = staff.Level;
		}

		/// <summary>
		/// Caches the baseline that UpdateStaff compares against and fills the staff header. Staff
		/// sprites are indexed by the numeric Id directly, while GetServiceData uses the Id minus
		/// 1.
		/// </summary>
		private void GetStaffData()
		{
			var staffInfoVO = this.model.SelectedStaff;

			this.playerStaffEnergy = staffInfoVO.Energy;

			this.playerStaffXP = staffInfoVO.XP;

			this.playerStaffLevel = staffInfoVO.Level;

			this.staffPicture.sprite = this.config.staffSprites[int.Parse(staffInfoVO.Staff.Id)];

			// A staff type other than Pilot or Crew leaves the label text unchanged.
			if(staffInfoVO.Staff.Type == (int)StaffType.Pilot)
			{
				this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_2");
			}
			else if(staffInfoVO.Staff.Type == (int)StaffType.Crew)
			{
				this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_3");
			}
			this.staffPicture.sprite = this.config.staffSprites[int.Parse(staffInfoVO.Staff.Id)];

			this.staffQualityLabel.text = staffInfoVO.TotalQuality.ToFormattedPrice();
			
			this.nameLabel.text = staffInfoVO.Staff.Name.ToLocalizedString();
			
			this.costValueLabel.SetPrice(staffInfoVO.TotalCost, this.config.currencySprites, true);

			this.levelLabel.text = staffInfoVO.Level.ToString();

			this.levelSlider.value = staffInfoVO.XPPercent;

			// First draw, so no particles are played.
			this.RefreshEnergy(false);
		}

		/// <summary>
		/// Among the children of EnergyContainer, one slot per point of maximum energy is shown,
		/// and the first floor(Energy) of them are enabled; children past the maximum are hidden.
		/// </summary>
		private void RefreshEnergy(bool playEffect)
		{
			var staffInfoVO = this.model.SelectedStaff;

			if(this.EnergyContainer != null)
			{
				var energy = (int)Math.Floor(staffInfoVO.Energy);

				var maxEnergy = staffInfoVO.MaxEnergy;
				// The refill text is hidden only when the raw energy exactly equals the maximum.
				if(staffInfoVO.Energy == staffInfoVO.MaxEnergy)
				{
					this.EnergyTimerLabel.gameObject.SetActive(false);
				}
				else
				{	
					this.EnergyTimerLabel.gameObject.SetActive(true);
				
					// The floored value can equal the maximum while the raw value differs, and
					// that case gets its own text.
					if(energy == maxEnergy)
					{
						this.EnergyTimerLabel.text = "ATM_GENERAL_PANEL_180".ToLocalizedString();
					}
					else if(staffInfoVO.NextRefillRemainingTime > 0)
					{
						// NextRefillRemainingTime is divided by 60 and rounded up, so 61 gives 2
						// and 60 gives 1.
						this.EnergyTimerLabel.text = string.Format("ATM_GENERAL_PANEL_143".ToLocalizedString(), Mathf.Ceil(staffInfoVO.NextRefillRemainingTime / 60f));
					}
					else
					{
						this.EnergyTimerLabel.text = string.Empty;	
					}
				}

				// energy and maxEnergy drop by one per child. With Energy 2.7, MaxEnergy 4 and
				// five children, the first two are enabled, the next two disabled and the fifth
				// hidden.
				foreach(Transform child in this.EnergyContainer)
				{
					if(maxEnergy > 0)
					{
						var image = child.GetComponent<Image>();

						if(energy > 0)
						{
							// Particles play only when a slot turns from disabled to enabled and
							// playEffect is set.
							if(image.sprite == this.DisabledEnerySprite)
							{
								if(playEffect)
								{
									this.hud.PlayGenericParticles(image.transform.position);
								}
							}

							image.sprite = this.EnabledEnergySprite;
						}
						else
						{
							image.sprite = this.DisabledEnerySprite;
						}

						image.gameObject.SetActive(true);
					}
					else
					{
						child.gameObject.SetActive(false);
					}

					energy--;
					maxEnergy--;
				}
			}
		}

		/// <summary>
		/// Service mode has no countdown and does not subscribe to the tick; its quality label
		/// changes only after an item is applied.
		/// </summary>
		private void SetServiceMode()
		{
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_4".ToLocalizedString();
			
			// activate relevant elements
			this.timer.SetActive(false);
			this.city.SetActive(false);
			this.facility.SetActive(false);
			this.airplane.SetActive(false);
			this.staff.SetActive(false);
			this.quality.SetActive(true);
			this.service.SetActive(true);

			this.GetServiceData();
		}

		/// <summary>
		/// Reads the current airplane's service for Seats, Food or Medias; any other target changes
		/// nothing. The sprite index is the service Id minus 1, so Id 1 maps to the first sprite.
		/// </summary>
		private void GetServiceData()
		{
			var airplane = this.model.GetCurrentPlayerAirplane();
			
			// get the service data based on the type
			switch(this.type)
			{
				case ItemTarget.Seats:
				{
					this.servicePicture.sprite = this.config.servicesSprites[int.Parse(airplane.Services[AirplaneServiceType.Seats].Service.Id) - 1];
					this.qualityLabel.text = airplane.Services[AirplaneServiceType.Seats].TotalQuality.ToFormattedPrice();
					this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_5");
				}
				break;
				
				case ItemTarget.Food:
				{
					this.servicePicture.sprite = this.config.servicesSprites[int.Parse(airplane.Services[AirplaneServiceType.Food].Service.Id) - 1];
					this.qualityLabel.text = airplane.Services[AirplaneServiceType.Food].TotalQuality.ToFormattedPrice();
					this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_6");
				}
				break;
				
				case ItemTarget.Medias:
				{
					this.servicePicture.sprite = this.config.servicesSprites[int.Parse(airplane.Services[AirplaneServiceType.Medias].Service.Id) - 1];
					this.qualityLabel.text = airplane.Services[AirplaneServiceType.Medias].TotalQuality.ToFormattedPrice();
					this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_7");
				}
				break;
			}
		}

		/// <summary>
		/// Loads the current airplane's flight countdown into remainingTime and totalTime and shows
		/// its quality rating and destination city; runs on setup and on every tick.
		/// </summary>
		private void RefreshFlightData()
		{
			var airplane = this.model.GetCurrentPlayerAirplane();
			
			this.remainingTime = airplane.Flight.RemainingTime;
			
			this.totalTime = airplane.Flight.FlightTime;

			this.airplanePicture.sprite = this.config.airplanesMiniSprites[int.Parse(airplane.Airplane.Id)];
			
			this.airplanePicture.SetNativeSize();
			
			this.qualityRatingComponent.gameObject.SetActive(true);
			
			this.qualityRatingComponent.Refresh(airplane.Flight.QualityPercent);
			
			this.servicesNameLabel.text = string.Format(Language.Get("ATM_GENERAL_UI_2"), airplane.Flight.TargetCityInfos.City.Name.ToLocalizedString());
		}

		private void RefreshAirplaneData()
		{
			// Uses SelectedCraftingAirplaneId rather than the current airplane, and the quality
			// rating is hidden in this mode.
			var airplane = this.model.GetPlayerAirplane(this.model.SelectedCraftingAirplaneId);
			
			this.remainingTime = airplane.UpgradeRemainingTime;
			
			this.totalTime = airplane.UpgradeTime;

			this.airplanePicture.sprite = this.config.airplanesMiniSprites[int.Parse(airplane.Airplane.Id)];
			
			this.airplanePicture.SetNativeSize();
			
			this.qualityRatingComponent.gameObject.SetActive(false);
			
			this.servicesNameLabel.text = airplane.Airplane.Name.ToLocalizedString();
		}

		/// <summary>
		/// Expects one of the three facility targets, since infos is assigned only in those
		/// branches. Total time is end minus start, so a start of 100 and an end of 400 give 300.
		/// </summary>
		private void RefreshFacilityData()
		{
			PlayerFacilityInfosVO infos = null;

			if(type == ItemTarget.OfficeFacility)
			{
				this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_15");
				
				infos = model.GetPlayerFacilityInfos(FacilityType.Office);
			}
			else if(type == ItemTarget.MapFacility)
			{
				this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_33");
				
				infos = model.GetPlayerFacilityInfos(FacilityType.Map);
			}
			else if(type == ItemTarget.HangarFacility) 
			{
				this.servicesNameLabel.text = Language.Get("ATM_GENERAL_PANEL_24");
				
				infos = model.GetPlayerFacilityInfos(FacilityType.Hangar);
			}

			this.remainingTime = infos.UpgradeRemainingTime;

			this.totalTime = infos.UpgradeEndTime - infos.UpgradeStartTime;
		}

		private void SetAirportMode()
		{
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_4".ToLocalizedString();
			
			// The countdown comes from the city chosen by SelectedCityId.
			var cityInfos = this.model.GetCityInfos(this.model.SelectedCityId);
			
			this.servicesNameLabel.text = string.Format("ATM_GENERAL_PANEL_137".ToLocalizedString(), cityInfos.City.Name.ToLocalizedString());
			
			this.remainingTime = cityInfos.UpgradeRemainingTime;
			
			this.totalTime = cityInfos.UpgradeEndTime - cityInfos.UpgradeStartTime;
			
			this.UpdateCitySprite(cityInfos.City.Prefab);

			this.cityLevel.text = cityInfos.Level.ToString();
			
			// activate relevant elements
			this.timer.SetActive(true);
			this.city.SetActive(true);
			this.facility.SetActive(false);
			this.quality.SetActive(false);
			this.airplane.SetActive(false);
			this.staff.SetActive(false);
			this.service.SetActive(false);

			this.RefreshTimer(false);

			// Subscribing to the events
			this.timeManager.SecondElapsed += this.OnSecondElapsed;
		}
		
		/// <summary>
		/// Prefab names not listed here fall back to index 0, the same sprite as NA_Airport.
		/// </summary>
		private void UpdateCitySprite(string prefabName)
		{
			var index = 0;
			switch(prefabName)
			{
				case "NA_Airport": index = 0; break;
				case "AS_Airport": index = 1; break;
				case "EU_Airport": index = 2; break;
				case "SA_Airport": index = 3; break;
				case "OC_Airport": index = 4; break;
				case "AR_Airport": index = 5; break;
				case "AF_Airport": index = 6; break;
			}
			
			this.cityPicture.sprite = this.config.airportSprites[index];
			this.cityPicture.SetNativeSize();
		}

		private void SetFacilityMode()
		{
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_4".ToLocalizedString();
			
			// Data loads before RefreshTimer so the timer starts from this target's values rather
			// than the previous ones.
			this.RefreshFacilityData();
			
			// activate relevant elements
			this.timer.SetActive(true);
			this.facility.SetActive(true);
			this.city.SetActive(false);
			this.quality.SetActive(false);
			this.airplane.SetActive(false);
			this.staff.SetActive(false);
			this.service.SetActive(false);
			
			this.RefreshTimer(false);

			// Subscribing to the events
			this.timeManager.SecondElapsed += this.OnSecondElapsed;
		}

		private void SetFlightMode()
		{
			// The flight mode's close label differs from the one every other mode uses.
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_5".ToLocalizedString();

			this.RefreshFlightData();
			
			// activate relevant elements
			this.timer.SetActive(true);
			this.airplane.SetActive(true);
			this.facility.SetActive(false);
			this.city.SetActive(false);
			this.service.SetActive(false);
			this.quality.SetActive(false);
			this.staff.SetActive(false);
	
			this.RefreshTimer(false);
			
			// Subscribing to the events
			this.timeManager.SecondElapsed += this.OnSecondElapsed;
		}

		private void SetAirplaneMode()
		{
			this.closeButtonLabel.text = "ATM_GENERAL_BUTTON_4".ToLocalizedString();

			this.RefreshAirplaneData();
			
			// activate relevant elements
			this.timer.SetActive(true);
			this.airplane.SetActive(true);
			this.facility.SetActive(false);
			this.city.SetActive(false);
			this.service.SetActive(false);
			this.quality.SetActive(false);
			this.staff.SetActive(false);
			
			this.RefreshTimer(false);
			
			// Subscribing to the events
			this.timeManager.SecondElapsed += this.OnSecondElapsed;
		}

		/// <summary>
		/// Staff only redraws its energy slots with particles. Each timed target reloads its
		/// countdown, tweens the timer and calls OnBackButton once remainingTime is zero or less,
		/// unless a boost was applied since the previous tick.
		/// </summary>
		private void OnSecondElapsed()
		{
			if(!this.IsDisplayed)
			{
				return;
			}

			if(this.type == ItemTarget.Staff)
			{
				this.RefreshEnergy(true);
			}
			else if(this.type == ItemTarget.Airport)
			{
				// update values
				var cityInfos = this.model.GetCityInfos(this.model.SelectedCityId);
	
				this.servicesNameLabel.text = string.Format("ATM_GENERAL_PANEL_137".ToLocalizedString(), cityInfos.City.Name.ToLocalizedString());
	
				// The airport values are re-read inline here, the same fields SetAirportMode
				// loads.
				this.remainingTime = cityInfos.UpgradeRemainingTime;
	
				this.totalTime = cityInfos.UpgradeEndTime - cityInfos.UpgradeStartTime;
				
				// refresh
				this.RefreshTimer(true);

				// check for completion
				if(this.remainingTime <= 0 && !this.doNotClose)
				{
					this.OnBackButton();
				}
				else
				{
					// Cleared whether or not time ran out, so the delay lasts one tick only.
					this.doNotClose = false;
				}
			}
			else if(this.type == ItemTarget.Plane)
			{
				// update values
				this.RefreshAirplaneData();

				// refresh
				this.RefreshTimer(true);

				// check for completion
				if(this.remainingTime <= 0 && !this.doNotClose)
				{
					this.OnBackButton();
				}
				else
				{
					this.doNotClose = false;
				}
			}
			else if(this.type == ItemTarget.Flight)
			{
				// update values
				this.RefreshFlightData();
				
				// refresh
				this.RefreshTimer(true);
				
				// check for completion
				if(this.remainingTime <= 0 && !this.doNotClose)
				{
					this.OnBackButton();
				}
				else
				{
					this.doNotClose = false;
				}
			}
			else if(this.type == ItemTarget.OfficeFacility || this.type == ItemTarget.MapFacility || this.type == ItemTarget.HangarFacility)
			{
				// update values
				this.RefreshFacilityData();

				// refresh
				this.RefreshTimer(true);

				// check for completion
				if(this.remainingTime <= 0 && !this.doNotClose)
				{
					this.OnBackButton();
				}
				else
				{
					this.doNotClose = false;
				}
			}
		}

		/// <summary>
		/// Does nothing while the panel is not displayed; Show pushes the values again.
		/// </summary>
		private void RefreshTimer(bool doTween)
		{
			if(!this.IsDisplayed)
			{
				return;
			}
			
			this.timerComponent.RefreshTimer(this.remainingTime, this.totalTime, doTween);
		}

		/// <summary>
		/// Removing a tick handler that was never added has no effect in C#, so this also runs
		/// cleanly after service mode or before any SetData.
		/// </summary>
		private void UnloadContent()
		{
			// Unsubscribing from the events
			this.timeManager.SecondElapsed -= this.OnSecondElapsed;
			
			for(int i = 0; i < this.items.Count; i++)
			{
				this.items[i].Click -= this.OnItemSelected;
			}

			// Unity's Destroy takes effect at the end of the frame, so these children stay in the
			// hierarchy until then.
			foreach(Transform transform in this.list.transform)
			{
				Destroy(transform.gameObject);
			}
			
			this.items.Clear();
		}

		/// <summary>
		/// Only entries with a positive quantity become rows, and itemsCount adds up their
		/// quantities. For quantities 3, 0 and 2 there are two rows and itemsCount is 5.
		/// </summary>
		private void FillView(ItemTarget itemTarget, IList<PlayerItemVO> itemList)
		{
			this.itemsCount = 0;
			
			for(int i = 0, count = itemList.Count; i < count; i++)
			{
				if(itemList[i].Quantity > 0)
				{
					var item = this.itemFactory.Create();
					
					item.Init(itemTarget, itemList[i]);
					
					item.transform.SetParent(this.list.transform, false);
					
					item.Click += this.OnItemSelected;
					
					this.items.Add(item);

					this.itemsCount += itemList[i].Quantity;
				}
			}

			this.noItemsLabel.gameObject.SetActive(this.itemsCount == 0);
		}

		/// <summary>
		/// Applies one unit of the tapped item to the current target, updates the count and label,
		/// refreshes the part of the header that depends on the target and plays a sound.
		/// </summary>
		private void OnItemSelected(BoostListItem obj)
		{
			// An item whose EnergyBracket has exactly two entries is refused while the selected
			// staff's energy is at or above its maximum, before anything is logged or spent.
			if(obj.PlayerItem.Item.EnergyBracket.Count == 2 && this.model.SelectedStaff.Energy >= this.model.SelectedStaff.MaxEnergy)
			{
				// displaying an alert about the staff energy
				this.eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new Events.SystemMessageEventArgs("ATM_ALERT_NEGATIVE_18".ToLocalizedString(), Events.SystemMessageEventArgs.MessageType.Negative));
				return;
			}

			this.analyticsManager.LogItemApply(int.Parse(obj.PlayerItem.Item.Id));
			this.model.ApplyItemToTarget(this.type, obj.PlayerItem.Item.Id);
			
			obj.Decrement();
			
			this.itemsCount--;
			
			// At zero quantity the row is hidden, not destroyed, so it stays in items until the
			// next unload.
			if(obj.PlayerItem.Quantity == 0)
			{
				obj.gameObject.SetActive(false);
			}
			
			this.noItemsLabel.gameObject.SetActive(this.itemsCount == 0);
			
			switch(this.type)
			{
				case ItemTarget.Flight:
				case ItemTarget.OfficeFacility:
				case ItemTarget.MapFacility:
				case ItemTarget.HangarFacility:
				case ItemTarget.Airport:
				case ItemTarget.Plane:
				{
					// The timer is redrawn from the cached remainingTime. The model's new value is
					// read on the next tick, and doNotClose keeps that tick from closing the
					// panel.
					this.doNotClose = true;

					this.RefreshTimer(true);
				}
				break;
				
				case ItemTarget.Seats:
				case ItemTarget.Food:
				case ItemTarget.Medias:
				{
					this.GetServiceData();
				}
				break;
				
				case ItemTarget.Staff:
				{
					this.UpdateStaff();
				}
				break;
			}

			// Items with a timer bonus play the time sound; all others play the quality sound.
			if(obj.PlayerItem.Item.TimerBonus > 0)
			{
				audioManager.PlaySound(SoundList.ATM_SFX_BOOST_TIME);
			}
			else
			{
				audioManager.PlaySound(SoundList.ATM_SFX_BOOST_QUALITY);
			}

			// Every row in items is refreshed after the change, hidden ones included.
			for(int i = 0, count = this.items.Count; i < count; i++)
			{
				this.items[i].Refresh();
			}
		}

		/// <summary>
		/// Closes through OnBack, whereas a finished countdown closes through OnBackButton.
		/// </summary>
		public void OnCloseButton()
		{
			this.OnBack();
		}
	}
}
