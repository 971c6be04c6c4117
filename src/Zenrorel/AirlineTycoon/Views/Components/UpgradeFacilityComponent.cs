/*
 * Draws a facility upgrade panel with the same layout and rules as the airport panel, fed by
 * either a PlayerFacilityInfosVO or a CityInfosVO. The capacity line uses a localization key set
 * on the component, so one class can serve several facility kinds. Boost and Upgrade are callbacks
 * the owner assigns, and the press handlers invoke them only when set.
 */
using System;
using Zendenor.Core;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class UpgradeFacilityComponent: ZendenorBaseMonoBehaviour
	{
		public Action Boost;
		public Action Upgrade;

		[Inject] AirlineTycoonConfig config;

		public GameObject boostButton;
		public GameObject upgradeButton;
		public Text LevelLabel;
		public Text CapacityLabel;
		public PriceComponent priceComponent;
		public ProgressTimerComponent progressTimer;
		public string CapcityStringLocale;
		public GameObject Content;
		public GameObject MaxLevelMessage;

		public void OnBoostPressed()
		{
			if(Boost != null)
			{
				Boost();
			}
		}

		public void OnUpgradePressed()
		{
			if(Upgrade != null)
			{
				Upgrade();
			}
		}

		public void Refresh(PlayerFacilityInfosVO vo, bool doTween)
		{

			if(vo.Level == vo.MaxLevel)
			{
				Content.SetActive(false);
				MaxLevelMessage.SetActive(true);
			}else{
				Content.SetActive(true);
				MaxLevelMessage.SetActive(false);
				boostButton.SetActive( vo.UpgradeRemainingTime > 0 );
				upgradeButton.SetActive( vo.UpgradeRemainingTime <= 0 );

				// The next level is Level+1 capped at MaxLevel, so level 3 of 5 passes 3 and 4 to
				// the format string.
				LevelLabel.text = string.Format( Language.Get("ATM_GENERAL_PANEL_16"), vo.Level, Mathf.Min(vo.Level+1,vo.MaxLevel) );
				CapacityLabel.text = string.Format( Language.Get(CapcityStringLocale), vo.Capacity, vo.NextLevelCapacity );
				
				priceComponent.SetPrice( vo.NextLevelCost, config.currencySprites, true);
				if(vo.UpgradeRemainingTime <= 0)
				{
					// With no upgrade running, the bar sits empty and the label shows the full
					// time the next upgrade would take.
					progressTimer.slider.value = 0;
					progressTimer.remainingTimeLabel.text = ((double)vo.NextLevelUpgradeTime).ToTimeString();
				}else{
					// RefreshTimer receives the remaining time and the total duration (end minus
					// start), and doTween is passed through unchanged.
					progressTimer.RefreshTimer(vo.UpgradeRemainingTime, vo.UpgradeEndTime-vo.UpgradeStartTime, doTween);
				}
			}
		}
		
		/// <summary>
		/// This overload follows the same flow, but the capacity line shows the current maximum
		/// passengers against the next level's maximum popularity.
		/// </summary>
		public void Refresh(CityInfosVO vo, bool doTween)
		{
			
			if(vo.Level == vo.MaxLevel)
			{
				Content.SetActive(false);
				MaxLevelMessage.SetActive(true);
			}else{
				Content.SetActive(true);
				MaxLevelMessage.SetActive(false);
				boostButton.SetActive( vo.UpgradeRemainingTime > 0 );
				upgradeButton.SetActive( vo.UpgradeRemainingTime <= 0 );
				
				LevelLabel.text = string.Format( Language.Get("ATM_GENERAL_PANEL_16"), vo.Level, Mathf.Min(vo.Level+1,vo.MaxLevel) );
				CapacityLabel.text = string.Format( Language.Get(CapcityStringLocale), vo.MaxPassengers, vo.NextLevelMaxPopularity );
				
				priceComponent.SetPrice( vo.NextLevelCost, config.currencySprites, true);
				if(vo.UpgradeRemainingTime <= 0)
				{
					progressTimer.slider.value = 0;
					progressTimer.remainingTimeLabel.text = ((double)vo.NextLevelUpgradeTime).ToTimeString();
				}else{
					progressTimer.RefreshTimer(vo.UpgradeRemainingTime, vo.UpgradeEndTime-vo.UpgradeStartTime, doTween);
				}
			}
		}
	}
}
