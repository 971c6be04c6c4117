/*
 * Shows the outcome of the current airplane's last flight. It fills the pilot and crew cards
 * (name, quality, cost, level, XP and energy pips) and the flight report (passengers,
 * per-passenger price, quality stars and multiplier, revenue, cost, profit and looted part) from
 * the player model and configs. Init sets the starting values and hides the report widgets by
 * zeroing their scale, then PlayAnim chains DOTween sequences that grow them back, run the XP
 * sliders through any level gains and update the energy pips. The revenue sequence is built in
 * Init and stored in a field for PlayAnim to append, so Init must run first. Claiming starts HUD
 * effects, lets the player model apply the reward, broadcasts SHOW_AIRPLANE and closes the panel.
 */
using System.Collections.Generic;
using Zendenor.Events;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	using Zenrorel.AirlineTycoon.Views.Components;
	using Zenrorel.AirlineTycoon.Views.HUD;
	
	public class FlightResultPanel : BasePanel
	{
		[Inject]
		HUDMediator hud;
		
		[Inject]
		PlayerModel playerModel;
		
		[Inject]
		private EventsManager eventsManager;

		[Inject]
		AirlineTycoonConfig config;

		[Inject]
		GameConfigVO gameConfig;

		/// <summary>
		/// Shows the same Profit list as totalPrice, but Init does not zero its scale, so it is
		/// visible at once instead of growing in with the report.
		/// </summary>
		public PriceComponent rewardPriceComponent;

		// Pilot
		public Text pilotNameLabel;
		public Text pilotQualityLabel;
		public PriceComponent pilotPrice;
		public Image pilotImage;
		public Text pilotLevel;
		public Slider pilotLevelSlider;
		public Text pilotEnergyTimerLabel;
		/// <summary>
		/// Children of this container are filled pips, one per energy point, while children of
		/// pilotEmptyEnergyContainer are the slot backgrounds, one per point of max energy.
		/// </summary>
		public Transform pilotEnergyContainer;
		public Transform pilotEmptyEnergyContainer;
		
		// Crew
		public Text crewNameLabel;
		public Text crewQualityLabel;
		public PriceComponent crewPrice;
		public Image crewImage;
		public Text crewLevel;
		public Slider crewLevelSlider;
		public Text crewEnergyTimerLabel;
		public Transform crewEnergyContainer;
		public Transform crewEmptyEnergyContainer;

		// Flight report
		public PriceComponent revenuePrice;
		public PriceComponent costPrice;
		public PriceComponent totalPrice;
		public Image partImage;
		public GameObject partBg;
		
		public Transform claimButton;
		public Transform particlesAnchor;
		
		// New Report
		public Text passengersCountLabel;
		public Text qualityMultiplierLabel;
		
		public PriceComponent pricePerPassengersPriceComponent;
		public QualityRatingComponent qualityRatingComponent;
		
		/// <summary>
		/// Built in Init and appended by PlayAnim to the main intro sequence; it grows the
		/// passenger block, then adds a half-second pause.
		/// </summary>
		private Sequence revenueSequence;
		
		/// <summary>
		/// Init runs after base.Show, so the report is rebuilt and its animation restarts every
		/// time the panel is shown.
		/// </summary>
		public override void Show()
		{
			base.Show();
			Init();
			
			audioManager.PlaySound(SoundList.ATM_SFX_FLIGHT_REPORT);
		}

		/// <summary>
		/// Walks each container's children in order, showing the first energyPoints filled pips and
		/// the first maxEnergyPoints slot backgrounds and hiding the rest; e.g. energyPoints 2 with
		/// four children shows children 0 and 1 and hides 2 and 3, and zero or a negative count
		/// hides all of them. Scales are reset to one because UpdateStaffEnergy may have left pips
		/// shrunk.
		/// </summary>
		private void SetEnergyValue(Text EnergyTimerLabel,Transform EnergyContainer,Transform EmptyEnergyContainer,int energyPoints,int maxEnergyPoints)
		{
			foreach (Transform t in EnergyContainer)
			{
				t.localScale = Vector3.one;

				if (energyPoints > 0)
				{
					t.gameObject.SetActive(true);
				}
				else
				{
					t.gameObject.SetActive(false);
				}
				energyPoints--;
			}
			
			foreach (Transform t in EmptyEnergyContainer)
			{
				t.localScale = Vector3.one;
			
				if (maxEnergyPoints > 0)
				{
					t.gameObject.SetActive(true);
				}
				else
				{
					t.gameObject.SetActive(false);
				}
				maxEnergyPoints--;
			}
		}
		
		/// <summary>
		/// Reads the current airplane once and fills the pilot card, then the crew card, the same
		/// way. Staff portraits are found by parsing the staff Id as an index into
		/// config.staffSprites, so the Id must be a numeric string inside that array's range.
		/// </summary>
		private void Init()
		{
			PlayerAirplaneVO airplaneVO = playerModel.GetCurrentPlayerAirplane();
			
			// Pilot
			PlayerStaffInfosVO staff = airplaneVO.Pilot;
			pilotNameLabel.text = staff.Staff.Name.ToLocalizedString();
			pilotQualityLabel.text = staff.TotalQuality.ToFormattedPrice();
			pilotPrice.SetPrice(staff.TotalCost, config.currencySprites, true);
			
			pilotImage.sprite = config.staffSprites[int.Parse(staff.Staff.Id)];
			pilotLevel.text = "" + staff.Level;
			pilotLevelSlider.value = staff.XPPercent;
			
			if (airplaneVO.Pilot.NextRefillRemainingTime > 0)
			{
				// The remaining refill time is divided by 60 and passed through Mathf.Ceil before
				// going into the localized format string; a time of zero or less uses a separate
				// localized text instead.
				pilotEnergyTimerLabel.text = string.Format("ATM_GENERAL_PANEL_143".ToLocalizedString(), Mathf.Ceil(airplaneVO.Pilot.NextRefillRemainingTime / 60));
			}
			else
			{
				pilotEnergyTimerLabel.text = "ATM_GENERAL_PANEL_180".ToLocalizedString();
			}
			
			// Shows the energy from before this flight's change; PlayAnim then moves the pips to
			// the report's NewEnergy.
			SetEnergyValue(pilotEnergyTimerLabel,
			               pilotEnergyContainer,
			               pilotEmptyEnergyContainer,
			               (int)airplaneVO.Pilot.Energy,
			               airplaneVO.Pilot.MaxEnergy);
			
			// Crew
			staff = airplaneVO.Crew;
			crewNameLabel.text = staff.Staff.Name.ToLocalizedString();
			crewQualityLabel.text = staff.TotalQuality.ToFormattedPrice();
			crewPrice.SetPrice(staff.TotalCost, config.currencySprites, true);
			
			crewImage.sprite = config.staffSprites[int.Parse(staff.Staff.Id)];
			crewLevel.text = "" + staff.Level;
			crewLevelSlider.value = staff.XPPercent;
			
			if (airplaneVO.Crew.NextRefillRemainingTime > 0)
			{
				crewEnergyTimerLabel.text = string.Format("ATM_GENERAL_PANEL_143".ToLocalizedString(), Mathf.Ceil(airplaneVO.Crew.NextRefillRemainingTime / 60));
			}
			else
			{
				crewEnergyTimerLabel.text = "ATM_GENERAL_PANEL_180".ToLocalizedString();
			}

			SetEnergyValue(crewEnergyTimerLabel,
			               crewEnergyContainer,
			               crewEmptyEnergyContainer,
			               (int)airplaneVO.Crew.Energy,
			               airplaneVO.Crew.MaxEnergy);
			
			// Report
			int QualityStarsToShow = (int)(airplaneVO.Flight.QualityPercent * gameConfig.QLTYStarsMax);
			float QualityMultiplier = gameConfig.StarAlter[QualityStarsToShow];
			
			float passengerPrice = 0;
			
			// Removes the quality multiplier from the second reward entry and splits the result
			// over the passengers; e.g. Reward[1] 300, multiplier 1.5 and 100 passengers give 2.
			// With zero passengers the division is skipped and the price stays 0.
			if (airplaneVO.Flight.Passengers > 0)
				passengerPrice = airplaneVO.Flight.Report.Reward[1] / QualityMultiplier / airplaneVO.Flight.Passengers; 
			
			passengersCountLabel.text = "" + airplaneVO.Flight.Passengers;
			
			// The first entry is zero and the second holds the per-passenger amount, so it lines
			// up with the Reward[1] it came from.
			pricePerPassengersPriceComponent.SetPrice(new List<float>{0, passengerPrice},
				config.currencySprites, false );
			
			qualityRatingComponent.Refresh(airplaneVO.Flight.QualityPercent);
			qualityMultiplierLabel.text = "X " + QualityMultiplier.ToString("0.00");
			
			revenuePrice.SetPrice(airplaneVO.Flight.Report.Reward, config.currencySprites, false);
			costPrice.SetPrice(airplaneVO.Flight.Report.Cost, config.currencySprites, false);
			rewardPriceComponent.SetPrice(airplaneVO.Flight.Report.Profit, config.currencySprites, false);
			totalPrice.SetPrice(airplaneVO.Flight.Report.Profit, config.currencySprites, false);
			
			// The part widgets are re-enabled on every show. A looted part's Id is parsed as an
			// index into config.partsSprites; with no part, NoPartsIcon is shown.
			partImage.gameObject.SetActive(true);
			partBg.SetActive(true);
			
			if(airplaneVO.Flight.Report.LootedPart != null)
			{
				partImage.sprite = config.partsSprites[int.Parse(airplaneVO.Flight.Report.LootedPart.Id)];
			}
			else
			{
				partImage.sprite = config.NoPartsIcon;
			}
			
			// Zero scale hides each report widget so the sequences can grow it back in.
			claimButton.localScale = Vector3.zero;
			partImage.transform.localScale = Vector3.zero;
			revenuePrice.transform.localScale = Vector3.zero;
			costPrice.transform.localScale = Vector3.zero;
			totalPrice.transform.localScale = Vector3.zero;
			passengersCountLabel.transform.localScale = Vector3.zero;
			pricePerPassengersPriceComponent.transform.localScale = Vector3.zero;
			qualityRatingComponent.transform.localScale = Vector3.zero;
			qualityMultiplierLabel.transform.localScale = Vector3.zero;

			// The quality rating grows only to 0.45, not 1, and keeps that scale after the
			// animation.
			revenueSequence = DOTween.Sequence()
			                         .Append(passengersCountLabel.transform.DOScale(1, .2f))
									 .Join(pricePerPassengersPriceComponent.transform.DOScale(1, .2f))
			                         .Join(qualityRatingComponent.transform.DOScale(.45f, .2f))
			                         .Join(qualityMultiplierLabel.transform.DOScale(1, .2f))
			                         .AppendInterval(.5f);

			PlayAnim();
		}

		/// <summary>
		/// Builds level and energy animations for both staff members, then chains the intro after a
		/// 0.2 s lead-in in this order: claim button, pilot XP, crew XP, part icon, the stored
		/// revenueSequence, revenue and cost together, and finally the total.
		/// </summary>
		private void PlayAnim()
		{
			PlayerAirplaneVO airplane = playerModel.GetCurrentPlayerAirplane();

			Sequence pilotSeq = UpdateStaffLevel(pilotLevelSlider, pilotLevel,
			                                     airplane.Flight.Report.PilotReport.NewXpPercent,
			                                     airplane.Pilot.Level,
			                                     airplane.Flight.Report.PilotReport.LevelGain,
			                                     config.levelSliderColor);

			Sequence crewSeq = UpdateStaffLevel(crewLevelSlider, crewLevel,
			                                    airplane.Flight.Report.CrewReport.NewXpPercent,
			                                    airplane.Crew.Level,
			                                    airplane.Flight.Report.CrewReport.LevelGain,
			                                    config.levelSliderColor);

			// The new max energy is read from the staff's ENERGYlvl table at Level + LevelGain -
			// 1, which is the level after this flight counted from 1; e.g. level 3 with one level
			// gained reads ENERGYlvl[3].
			UpdateStaffEnergy(pilotEnergyTimerLabel, pilotEnergyContainer, pilotEmptyEnergyContainer,
			                  (int)airplane.Flight.Report.PilotReport.NewEnergy,
			                  airplane.Pilot.Staff.ENERGYlvl[airplane.Pilot.Level + airplane.Flight.Report.PilotReport.LevelGain - 1]);

			UpdateStaffEnergy(crewEnergyTimerLabel, crewEnergyContainer, crewEmptyEnergyContainer,
			                  (int)airplane.Flight.Report.CrewReport.NewEnergy,
			                  airplane.Crew.Staff.ENERGYlvl[airplane.Crew.Level + airplane.Flight.Report.CrewReport.LevelGain - 1]);

			DOTween.Sequence()
				   .Append(claimButton.DOScale(1, .2f).SetEase(Ease.OutBack))
			       .Append(pilotSeq)
			       .Append(crewSeq)
			       .Append(partImage.transform.DOScale(1, .2f).SetEase(Ease.OutBack))
				   .Append(revenueSequence)
				   .Append(revenuePrice.transform.DOScale(1, .2f).SetEase(Ease.OutBack))
				   .Join(costPrice.transform.DOScale(1, .2f).SetEase(Ease.OutBack))
				   .Append(totalPrice.transform.DOScale(1, .2f).SetEase(Ease.OutBack))
				   .PrependInterval(.2f);
		}

		/// <summary>
		/// Filled pips at or beyond the new energy that are visible blink by stepping alpha in 0.25
		/// s delays, and a 0.5 s shrink starts together with the last fade step; pips that are
		/// already hidden are only deactivated. Hidden slot backgrounds inside maxEnergy pop in
		/// from zero scale, so new slots appear after a raised max energy. SetActive calls take
		/// effect at once while the loops run, and only the scale and fade tweens go into the
		/// returned sequence.
		/// </summary>
		private Sequence UpdateStaffEnergy(Text energyText, Transform energyContainer, Transform emptyEnergyContainer, int energy, int maxEnergy)
		{
			Sequence seq = DOTween.Sequence();

			seq.Append(energyContainer.DOScale(Vector3.one, .05f).SetEase(Ease.Linear));

			foreach(Transform tr in energyContainer)
			{
				if (energy > 0)
				{
					tr.gameObject.SetActive(true);
				}
				else
				{
					if (tr.gameObject.activeInHierarchy)
					{
						Image image = tr.GetComponent<Image>();
						seq.Append(image.DOFade(1, .25f));
						seq.Append(image.DOFade(0, 0));
						seq.Append(image.DOFade(1, 0).SetDelay(.25f));
						seq.Append(image.DOFade(0, 0).SetDelay(.25f));
						seq.Append(image.DOFade(1, 0).SetDelay(.25f));
						
                        // Restoring the scale before deactivating leaves the pip hidden but at
                        // full size, ready for the next SetEnergyValue.
                        seq.Join(tr.DOScale(0, .5f).SetEase(Ease.InBack).OnComplete(() =>
                        {
                            tr.localScale = Vector3.one;
                            tr.gameObject.SetActive(false);
                        }));
                    }
                    else
                    { 
						tr.gameObject.SetActive(false);
					}
				}
				energy--;
			}
			
			foreach (Transform tr in emptyEnergyContainer)
			{
				if (maxEnergy > 0)
				{
					if (!tr.gameObject.activeInHierarchy)
					{
						tr.localScale = Vector3.zero;
						tr.gameObject.SetActive(true);
						seq.Join(tr.DOScale(1, .5f).SetEase(Ease.OutBack));
					}
					else
					{
						tr.gameObject.SetActive(true);
					}
				}
				else
				{
					tr.gameObject.SetActive(false);
				}

				maxEnergy--;
			}

			return seq;
		}

		/// <summary>
		/// The HUD effects start before ClaimFlightReward and read this flight's report. Soft
		/// currency particles are placed only if either profit entry is positive, and the part
		/// flies from the icon's position using its current sprite.
		/// </summary>
		public void OnClaimReward()
		{
			PlayerAirplaneVO airplaneVO = playerModel.GetCurrentPlayerAirplane();
			
			analyticsManager.Log_Flight_Disembarked(airplaneVO.Flight.Passengers);
			
			if(airplaneVO.Flight.Report.Profit[0] > 0 || airplaneVO.Flight.Report.Profit[1] > 0)
			{
				hud.SetSoftCurrencyParticlePosition(particlesAnchor.position);
			}
			
			if(airplaneVO.Flight.Report.LootedPart != null)
			{
				hud.PlayPartAnim(partImage.transform.position, partImage.sprite);
			}
			
			playerModel.ClaimFlightReward();

			// The current airplane is read again after the claim to get the Id sent with the
			// event.
			eventsManager.Broacast(EventList.SHOW_AIRPLANE, this, new ShowAirplaneEventArgs(playerModel.GetCurrentPlayerAirplane().Id, false));

			OnBackButton();
		}

		/// <summary>
		/// Returns a sequence that whitens the slider fill, runs the slider to full once for each
		/// gained level, then moves it to toXP and tints the fill with color. Each fill's callback
		/// resets the slider to 0, increments the captured currentLevel and updates the label. All
		/// callbacks share that variable, so two gains from level 4 show 5, then 6. The level-up
		/// message is broadcast when the sequence is built, not when the slider reaches the level.
		/// </summary>
		private Sequence UpdateStaffLevel(Slider slider, Text levelLabel, float toXP, int currentLevel, int levelGain, Color color)
		{
			Sequence seq = DOTween.Sequence();
			
			seq.Append(slider.fillRect.GetComponent<Image>().DOColor(Color.white, .25f).SetEase(Ease.Linear));

			if (levelGain > 0)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE,
				                       this,
				                       new SystemMessageEventArgs("ATM_ALERT_POSITIVE_6".ToLocalizedString(), // Level Up
				                                                  SystemMessageEventArgs.MessageType.Positive));
			}
			
            for(int i = levelGain; i > 0; --i)
			{
				seq.Append(slider.DOValue(1, .3f)
					.SetDelay(.1f)
					.SetEase(Ease.Linear)
					.OnComplete(() =>
					{
						slider.value = 0;
						currentLevel++;
						levelLabel.text = "" + currentLevel;

						// Killing the label's running tweens and resetting its scale keeps
						// back-to-back level pulses from stacking on top of each other.
						DOTween.Kill(levelLabel.transform);
						levelLabel.transform.localScale = Vector3.one;
						levelLabel.transform.DOScale(1.1f, .1f).SetLoops(2, LoopType.Yoyo);
						hud.PlayGenericParticles(levelLabel.transform.position);
					}));
			}
			
			seq.Append(slider.DOValue(toXP, .3f));
			seq.Append(slider.fillRect.GetComponent<Image>().DOColor(color, .25f).SetEase(Ease.Linear));

			return seq;
		}
	}
}
