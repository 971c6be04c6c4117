/*
 * Fills one cell of the daily reward calendar from a calendar entry and the player's calendar
 * state. Init first hides every reward icon and marker. It then turns on the day's check or
 * pulsing border and at most one icon chosen by reward type, taking item, part and airplane
 * sprites from the config by reward id.
 */
namespace Zenrorel.AirlineTycoon.Views.Components
{
    using Zenrorel.AirlineTycoon.Configs;
    using Zenrorel.AirlineTycoon.VO;
    using Zendenor.Core;
    using DG.Tweening;
    using UnityEngine;
    using Zenject;
    using UnityEngine.UI;

    public class DailyRewardItem : ZendenorBaseMonoBehaviour
    {
        #region Public Fields

        public Image buckImage;
        public Image coinImage;
        public Image partImage;
        public Image itemImage;
        public Image airplaneImage;
        public GameObject check;
        public GameObject border;

        public Text dayLabel;

        public Text amountLabel;

        public GameObject epicReward;

        #endregion Public Fields

        #region Private Fields

        [Inject]
        private AirlineTycoonConfig config;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Days before the current day get a check, the current day gets the border, and later days
        /// get neither. For example, with CurrentDay 3, days 1 and 2 are checked and day 3 is
        /// bordered. isEpic only toggles the epic marker.
        /// </summary>
        public void Init(CalendarContentVO vo, PlayerCalendarVO calendar, bool isEpic)
        {
            this.buckImage.gameObject.SetActive(false);
            this.coinImage.gameObject.SetActive(false);
            this.partImage.gameObject.SetActive(false);
            this.itemImage.gameObject.SetActive(false);
            this.airplaneImage.gameObject.SetActive(false);

            this.epicReward.SetActive(isEpic);
            this.check.gameObject.SetActive(false);
            this.border.gameObject.SetActive(false);

            this.dayLabel.text = vo.Day.ToString();
            this.amountLabel.text = vo.RewardAmount.ToString();

            this.check.SetActive(vo.Day < calendar.CurrentDay);

            if (vo.Day == calendar.CurrentDay)
            {
                this.border.SetActive(true);

                // Loops the border's alpha down to 0.1 and back over 1.5 seconds each way,
                // endlessly (-1 loops), at a linear rate.
                this.border.GetComponent<Image>().DOFade(0.1f, 1.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            }
            else
            {
                this.border.SetActive(false);
            }
            switch (vo.RewardType)
            {
                case RewardType.SoftCurrency:
                    this.coinImage.gameObject.SetActive(true);
                    break;
                case RewardType.HardCurrency:
                    this.buckImage.gameObject.SetActive(true);
                    break;
                case RewardType.Item:
                    // RewardId is used directly as an index into the config sprite array, so it
                    // must lie within that array's bounds.
                    this.itemImage.sprite = this.config.itemsSprites[vo.RewardId];
                    this.itemImage.gameObject.SetActive(true);
                    break;
                case RewardType.Part:
                    this.partImage.sprite = this.config.partsSprites[vo.RewardId];
                    this.partImage.gameObject.SetActive(true);
                    break;
                case RewardType.Airplane:
                    this.airplaneImage.sprite = this.config.airplanesMiniSprites[vo.RewardId];
                    this.airplaneImage.gameObject.SetActive(true);
                    break;
                // Any other reward type leaves all icons hidden.
                default:
                    break;
            }
        }
        #endregion Public Methods

        #region Public Classes

        public class Factory : GameObjectFactory<DailyRewardItem>
        {
        }

        #endregion Public Classes
    }
}
