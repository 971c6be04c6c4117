/*
 * Shows a tappable currency balloon that, when clicked, hides itself and then either opens the
 * ad-confirmation popup in currency mode or, with no internet, posts a negative system message.
 * Both outcomes go out as broadcasts through the events manager, and the nested factory creates
 * instances.
 */
namespace Zenrorel.AirlineTycoon.Views.Components
{
    using Zenrorel.AirlineTycoon.Configs;
    using Zenrorel.AirlineTycoon.Events;
    using Zenrorel.AirlineTycoon.Managers;
    using Zenrorel.AirlineTycoon.Models;
    using Zenrorel.AirlineTycoon.Views.Popups;
    using Zendenor.Core;
    using Zendenor.Events;
    using DG.Tweening;
    using UnityEngine;
    using Zenject;
    using UnityEngine.UI;

    public class CurrencyBalloonItem : ZendenorBaseMonoBehaviour
    {
        #region Private Fields

        [Inject]
        private AirlineTycoonConfig config;

        [Inject]
        private EventsManager eventsManager;

        [Inject]
        private PlayerModel model;

        [Inject]
        private ConfirmAdsPopupContent confirmAdsPopupContent;

        [Inject]
        private AirlineTycoonManager gameManager;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Kills tweens on the RectTransform before deactivating, so no running animation keeps
        /// moving the balloon while it is hidden.
        /// </summary>
        public void Hide()
        {
            this.GetComponent<RectTransform>().DOKill();
            this.gameObject.SetActive(false);
        }

        public void OnClick()
        {
            this.Hide();
            if (this.gameManager.IsInternetAvailable())
            {
                // The popup content is switched to currency mode before the show request is
                // broadcast, so the popup opens already set up for a currency reward.
                this.confirmAdsPopupContent.SetMode(ConfirmAdsPopupContent.VideoAdsMode.Currency);
                this.eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.CONFIRM_ADS, "ATM_GENERAL_PANEL_101".ToLocalizedString(), true));
            }
            else
            {
                this.eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_16".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));
            }
        }

        #endregion Public Methods

        #region Public Classes

        public class Factory : GameObjectFactory<CurrencyBalloonItem>
        {
        }

        #endregion Public Classes
    }
}
