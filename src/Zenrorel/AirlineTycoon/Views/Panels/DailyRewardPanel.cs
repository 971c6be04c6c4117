/*
 * Shows the player's daily reward calendar and lets them claim today's reward with a short
 * animation. Each Activate builds one DailyRewardItem per calendar day under the container. It
 * remembers the item whose day equals the player's current day, and puts the last day's reward in
 * the epic reward slot. ClaimReward scales a check mark onto that remembered item. Only when the
 * tween finishes does the panel claim the day from PlayerModel, play the matching HUD effect from
 * the item's position and go back.
 */
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class DailyRewardPanel : BasePanel
    {
        #region Views Properties
        public Transform container;
        public Text subtitleLabel;
        public Image buckImage;
        public Image coinImage;
        public Image partImage;
        public Image itemImage;
        public Image airplaneImage;
        #endregion

        #region Injected Properties
        [Inject]
        AirlineTycoonConfig config;
        [Inject]
        DailyRewardItem.Factory dailyRewardItemFactory;
        [Inject]
        PlayerModel playerModel;
        [Inject]
        CalendarModel calendarModel;
        [Inject]
        HUDMediator hud;
        #endregion

        #region Private Properties
        /// <summary>
        /// Set by FillContent to the item for the player's current day; the claim animation and the
        /// HUD effects both read it, so Activate must run before ClaimReward.
        /// </summary>
        private DailyRewardItem currentDailyRewardItem;
        /// <summary>
        /// True from the start of the check-mark tween until its completion callback, so repeated
        /// taps cannot claim the same day twice.
        /// </summary>
        private bool isAnimPlaying = false;
        #endregion

        #region Public Methods
        public override void Activate()
        {
            base.Activate();

            FillContent();
        }

        public void ClaimReward()
        {
            if (!isAnimPlaying)
                PlayRewardAnimation();
        }
        #endregion

        #region Private Methods
        private void PlayRewardAnimation()
        {
            audioManager.PlaySound(SoundList.ATM_SFX_LEVEL_UNLOCK);
            isAnimPlaying = true;
            // Starting from zero scale makes the check mark grow in; OutBack easing overshoots
            // slightly past one before settling over 0.3 seconds.
            currentDailyRewardItem.check.transform.localScale = Vector3.zero;
            currentDailyRewardItem.check.SetActive(true);
            currentDailyRewardItem.check.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).OnComplete(OnAnimationComplete);
        }

        private void OnAnimationComplete()
        {
            isAnimPlaying = false;

            // The reward is claimed only after the animation completes, and the VO returned by
            // ClaimNextCalendarDay decides which HUD effect plays.
            PlayRewardEffect(playerModel.ClaimNextCalendarDay());
            OnBackButton();
        }

        /// <summary>
        /// Airplane rewards get no HUD effect here; for items and parts the RewardId indexes the
        /// config sprite arrays, e.g. a Part with RewardId 2 animates partsSprites[2].
        /// </summary>
        private void PlayRewardEffect(CalendarContentVO vo)
        {
            switch (vo.RewardType)
            {
                case RewardType.SoftCurrency:
                    hud.SetSoftCurrencyParticlePosition(currentDailyRewardItem.transform.position);
                    break;

                case RewardType.HardCurrency:
                    hud.PlayHardCurrencyParticleEffect(currentDailyRewardItem.transform.position);
                    break;

                case RewardType.Item:
                    hud.PlayItemAnim(currentDailyRewardItem.transform.position, config.itemsSprites[vo.RewardId]);
                    break;

                case RewardType.Part:
                    hud.PlayPartAnim(currentDailyRewardItem.transform.position, config.partsSprites[vo.RewardId]);
                    break;

                case RewardType.Airplane:
                    break;
            }
        }

        private void FillContent()
        {
            // Get calendar
            PlayerCalendarVO playerCalendarVO = playerModel.GetCalendar();
            IList<CalendarContentVO> calendarContentVOList = calendarModel.GetCalendarContent(playerCalendarVO.Id);

            // Create all daily reward items
            for (int i = 0; i < calendarContentVOList.Count; i++)
            {
                // With 7 calendar days only index 6 is last; that flag is passed to Init and also
                // drives the epic reward slot.
                bool isLast = i == (calendarContentVOList.Count - 1);

                DailyRewardItem item = dailyRewardItemFactory.Create();
                item.transform.SetParent(container, false);
                item.Init(calendarContentVOList[i], playerCalendarVO, isLast);

                if (calendarContentVOList[i].Day == playerCalendarVO.CurrentDay)
                    currentDailyRewardItem = item;

                if (isLast)
                    SetupEpicReward(calendarContentVOList[i]);
            }

            // Setup subtitle
            subtitleLabel.text = string.Format(playerCalendarVO.CalendarVO.Description.ToLocalizedString(), playerModel.CalendarRemaingDays);
        }

        private void SetupEpicReward(CalendarContentVO vo)
        {
            // Hiding every image first leaves at most one visible, the one matching the last day's
            // reward type; a type not listed below leaves none shown.
            buckImage.gameObject.SetActive(false);
            coinImage.gameObject.SetActive(false);
            partImage.gameObject.SetActive(false);
            itemImage.gameObject.SetActive(false);
            airplaneImage.gameObject.SetActive(false);

            switch (vo.RewardType)
            {
                case RewardType.SoftCurrency:
                    coinImage.gameObject.SetActive(true);
                    break;

                case RewardType.HardCurrency:
                    buckImage.gameObject.SetActive(true);
                    break;

                case RewardType.Item:
                    itemImage.sprite = config.itemsSprites[vo.RewardId];
                    itemImage.gameObject.SetActive(true);
                    break;

                case RewardType.Part:
                    partImage.sprite = config.partsSprites[vo.RewardId];
                    partImage.gameObject.SetActive(true);
                    break;

                case RewardType.Airplane:
                    airplaneImage.sprite = config.airplanesMiniSprites[vo.RewardId];
                    airplaneImage.gameObject.SetActive(true);
                    break;
            }
        }
        #endregion
    }
}
