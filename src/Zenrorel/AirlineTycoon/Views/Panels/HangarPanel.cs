/*
 * Shows the hangar: occupancy in the title, the facility upgrade component, a dismantle option
 * that opens at level 8, and a blinking icon when an airplane has finished. Activate reads the
 * hangar facility info once and keeps it. A per-second tick redraws the title and component from
 * that stored value. Show and Hide attach and detach the airplane-event listeners, while Activate
 * and Deactivate handle the timer and component hooks. An upgrade that fails for lack of currency
 * is retried once, after the next resources-conversion success.
 */
using AirlineTycoon;
using Zendenor.Events;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

using Zenrorel.AirlineTycoon.Views.Components;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    /// <summary>
    /// The hangar panel that display stats and informations about a Hangar for the current player
    /// </summary>
    public class HangarPanel : BasePanel
    {
        public Text dismantleLockedLabel;
        public GameObject dismantleButton;

        public Text titleLabel;
        public UpgradeFacilityComponent upgradeFacilityComponent;
        public Image hangarIcon;

        [Inject]
        private AnalyticsManager analyticsManager;

        [Inject]
        private EventsManager eventsManager;

        [Inject]
        private PlayerModel playerModel;

        [Inject]
        private TimeManager timeManager;



        public Action Craft;
        public Action Purchase;
        public Action Dismantle;
        public Action FacilityBoost;




        /// <summary>
        /// Filled in Activate and reused by the per-second refresh and by the refresh after an
        /// upgrade. It is never fetched again while the panel stays active.
        /// </summary>
        private PlayerFacilityInfosVO playerFacilityInfosVO;


        public HangarPanel()
        {
        }

        public override void Hide()
        {
            base.Hide();
            eventsManager.RemoveListener(EventList.AIRPLANE_LEVEL_UP, OnAirplaneCompleted);
            eventsManager.RemoveListener(EventList.AIRPLANE_CLAIMED, OnAirplaneCompleted);
            // Also drops a pending upgrade retry, so a conversion finished after hiding does not
            // start an upgrade.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
        }

        public override void Show()
        {
            base.Show();
            eventsManager.AddListener(EventList.AIRPLANE_LEVEL_UP, OnAirplaneCompleted);
            eventsManager.AddListener(EventList.AIRPLANE_CLAIMED, OnAirplaneCompleted);
        }

        public override void Activate()
        {
            base.Activate();
            timeManager.SecondElapsed += OnSecondElapsed;
            playerFacilityInfosVO = playerModel.GetPlayerFacilityInfos(FacilityType.Hangar);
            UpdateTitle(playerFacilityInfosVO);
            upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
            upgradeFacilityComponent.Boost += OnFacilityBoost;
            upgradeFacilityComponent.Upgrade += OnFacilityUpgrade;
            dismantleLockedLabel.text = string.Format("ATM_GENERAL_PANEL_117".ToLocalizedString(), 8);
            // The level gate is 8 in all three lines. For example, at level 7 the locked label
            // shows and the button is hidden; at level 8 it is the other way round.
            dismantleLockedLabel.gameObject.SetActive(playerModel.Level < 8);
            dismantleButton.gameObject.SetActive(playerModel.Level >= 8);
            UpdateHangarIcon();
        }

        


        public override void Deactivate()
        {
            base.Deactivate();
            timeManager.SecondElapsed -= OnSecondElapsed;
            upgradeFacilityComponent.Boost -= OnFacilityBoost;
            upgradeFacilityComponent.Upgrade -= OnFacilityUpgrade;
        }

        private void OnAirplaneCompleted(object arg1, EventsManagerArgs arg2)
        {
            UpdateHangarIcon();
        }

        private void UpdateHangarIcon()
        {
            // Scans the craftable airplanes and stops at the first one owned by the player whose
            // UpgradeRemainingTime is 0.
            bool atLeastOneFinish = false;
            IList<CraftableAirplaneVO> craftables = playerModel.GetCraftableAirplanes();
            for (var i = 0; i < craftables.Count; i++)
            {
                if (craftables[i].PlayerAirplane != null && craftables[i].PlayerAirplane.UpgradeRemainingTime == 0)
                {
                    atLeastOneFinish = true;
                    break;
                }
            }

            hangarIcon.gameObject.SetActive(atLeastOneFinish);
            if (atLeastOneFinish)
            {
                // Stopping any running tweens and resetting color and scale first keeps repeated
                // calls, one per airplane event, from stacking animations.
                DOTween.Kill(hangarIcon);
                DOTween.Kill(hangarIcon.transform);
                hangarIcon.color = Color.white;
                hangarIcon.transform.localScale = Vector3.one;
                // With infinite Yoyo loops, the icon swings between scale 1 and 0.8, and alpha 1
                // and 0.2, taking 1 second each way.
                hangarIcon.transform.DOScale(0.8f, 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
                hangarIcon.DOFade(0.2f, 1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            }
            else
            {
                hangarIcon.gameObject.SetActive(false);
            }
        }

        private void UpdateTitle(PlayerFacilityInfosVO playerFacilityInfosVO)
        {
            // The localized format string takes occupation as {0} and capacity as {1}.
            titleLabel.text = string.Format("ATM_GENERAL_PANEL_23".ToLocalizedString(), playerFacilityInfosVO.Occupation, playerFacilityInfosVO.Capacity);
        }

        private void OnFacilityUpgrade()
        {
            switch(playerModel.UpgradeFacility(FacilityType.Hangar))
            {
                case ServiceResult.Success:
                    upgradeFacilityComponent.Refresh(playerFacilityInfosVO, false);
                    analyticsManager.LogHangarUpgrade();
                    break;
                case ServiceResult.NotEnoughCurrency:
                    eventsManager.Broacast(EventList.SHOW_POPUP,this, new PopupEventArgs(PopupContentList.RESOURCES_CONVERSION, "ATM_GENERAL_PANEL_46".ToLocalizedString()));
                    // Removing the listener before adding it keeps only one retry registered,
                    // however many times the upgrade fails.
                    eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    eventsManager.AddListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
                    break;
            }
        }

        private void OnResourcesConvertSuccess(object arg1, EventsManagerArgs arg2)
        {
            // The retry runs only once. If the upgrade is still short of currency,
            // OnFacilityUpgrade registers it again.
            eventsManager.RemoveListener(EventList.RESOURCES_CONVERT_SUCCESS, OnResourcesConvertSuccess);
            OnFacilityUpgrade();
        }

        private void OnFacilityBoost()
        {
            if (FacilityBoost != null)
            {
                FacilityBoost();
            }
        }

        private void OnSecondElapsed()
        {
            UpdateTitle(playerFacilityInfosVO);
            // Passes true here, while Activate and the upgrade success path pass false.
            upgradeFacilityComponent.Refresh(playerFacilityInfosVO, true);
        }

        public void OnCraft()
        {
            if (Craft != null)
            {
                Craft();
            }
        }

        public void OnPurchase()
        {
            if (Purchase != null)
            {
                Purchase();
            }
        }

        public void OnDismantle()
        {
            if (Dismantle != null)
            {
                Dismantle();
            }
        }

    }
}
