/*
 * Renders one destination row with the flight time, airplanes against terminals for capacity, and
 * the icons of parts available at the target city. A null flight yields placeholder text with
 * every part slot hidden.
 */
namespace Zenrorel.AirlineTycoon.Views.Components
{
    using System;
    using System.Linq;
    using Zenrorel.AirlineTycoon.Configs;
    using Zenrorel.AirlineTycoon.VO;
    using Zendenor.Core;
    using Zenject;
    using UnityEngine;
    using UnityEngine.UI;

    public class DestinationListItem : ZendenorBaseMonoBehaviour
    {
        #region Public Fields

        public Text DestinationTimeLabel;
        public Text CapacityLabel;
        public GameObject[] parts;
        #endregion Public Fields

        #region Private Fields

        [Inject]
        private GameConfigVO gameConfig;

        [Inject]
        private AirlineTycoonConfig config;
        #endregion Private Fields

        #region Public Methods

        public void Init(FlightVO vo)
        {
            int count = 0;
            if (vo == null)
            {
                this.DestinationTimeLabel.text = "--:--";
                this.CapacityLabel.text = "--/--";
                foreach (var part in parts)
                {
                    part.gameObject.SetActive(false);
                }
                return;
            }
            this.DestinationTimeLabel.text = vo.FlightTime.ToTimeString(false);
            this.CapacityLabel.text = string.Format("ATM_GENERAL_PANEL_158".ToLocalizedString(), vo.TargetCityInfos.PlayerAirplanes.Count, vo.TargetCityInfos.Terminals);
            // When the player's airplanes fill or exceed the terminals, the capacity text is
            // wrapped in a rich-text color tag. For example, 3 terminals and 3 airplanes gives 0,
            // so the text is tinted.
            if (vo.TargetCityInfos.Terminals - vo.TargetCityInfos.PlayerAirplanes.Count <= 0)
            {
                CapacityLabel.text = "<color=#ff0000ff>" + CapacityLabel.text + "</color>";
            }
            // Slots are filled in order, one per part id. Slots beyond the id count are hidden,
            // and ids beyond the slot count are not shown. Ids are strings parsed to ints to index
            // the part sprites, so int.Parse throws on non-numeric text.
            foreach (var part in parts)
            {
                if (count < vo.TargetCityInfos.City.PartsId.Count)
                {
                    part.gameObject.SetActive(true);
                    part.GetComponent<Image>().sprite = this.config.partsSprites[int.Parse(vo.TargetCityInfos.City.PartsId[count])];
                    count++;
                }
                else
                {
                    part.gameObject.SetActive(false);
                }
            }

            // With no parts, the first slot shows the no-parts icon instead, so the parts array
            // needs at least one entry.
            if (vo.TargetCityInfos.City.PartsId.Count == 0)
            {
                parts[0].SetActive(true);
                parts[0].GetComponent<Image>().sprite = this.config.NoPartsIcon;
            }
        }
        #endregion Public Methods
    }
}
