/*
 * Draws the airport upgrade panel from a CityInfosVO. Refresh switches between a max-level message
 * and the upgrade content, while the two press handlers only forward to whichever Boost or Upgrade
 * callback the owner assigned.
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
	public class UpgradeAirportComponent: ZendenorBaseMonoBehaviour
	{
		public Action Boost;
		public Action Upgrade;

		[Inject] AirlineTycoonConfig config;

		public GameObject boostButton;
		public GameObject upgradeButton;
		public Text LevelLabel;
		public Text PassengersLabel;
		public Text TerminalsLabel;
		public PriceComponent priceComponent;
		public ProgressTimerComponent progressTimer;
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

		public void Refresh(CityInfosVO vo, bool doTween)
		{

			// Only an exact match with MaxLevel counts as maxed; the price, countdown and buttons
			// are then hidden along with Content.
			if(vo.Level == vo.MaxLevel)
			{
				Content.SetActive(false);
				MaxLevelMessage.SetActive(true);
			}else{
				Content.SetActive(true);
				MaxLevelMessage.SetActive(false);
				// Exactly one of boost and upgrade is visible: boost while an upgrade is still
				// running, upgrade once no time remains.
				boostButton.SetActive( vo.UpgradeRemainingTime > 0 );
				upgradeButton.SetActive( vo.UpgradeRemainingTime <= 0 );
				LevelLabel.text = string.Format( Language.Get("ATM_GENERAL_PANEL_16"), vo.Level, Mathf.Min(vo.Level+1,vo.MaxLevel) );
				PassengersLabel.text = string.Format( "ATM_GENERAL_PANEL_141".ToLocalizedString(), ((double)(vo.MaxPassengers)).ToFormattedPrice(), ((double)(vo.NextLevelMaxPopularity)).ToFormattedPrice());
				TerminalsLabel.text = string.Format( "ATM_GENERAL_PANEL_177".ToLocalizedString(), vo.Terminals, vo.NextLevelTerminals );
				priceComponent.SetPrice( vo.NextLevelCost, config.currencySprites, true);
				if(vo.UpgradeRemainingTime <= 0)
				{
					progressTimer.slider.value = 0;
					progressTimer.remainingTimeLabel.text = ((double)vo.NextLevelUpgradeTime).ToTimeString();
				}else{
					// The total duration is end minus start; for example, start 100 and end 400
					// with 120 remaining gives the timer 120 of 300.
					progressTimer.RefreshTimer(vo.UpgradeRemainingTime, vo.UpgradeEndTime-vo.UpgradeStartTime, doTween);
				}
			}
		}
	}
}
