/*
 * Applies the language this item stands for when clicked. It switches the active language, stores
 * the id as the player's locale, logs the choice to analytics and broadcasts a request to close
 * the panel.
 */
using Zenrorel.AirlineTycoon.Models;
using Zendenor.Core;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Views.Components
{
    public class LanguageItem : ZendenorBaseMonoBehaviour
    {
        #region Public Fields

        /// <summary>
        /// Language id for this item, passed unchanged to the language switch, the player locale
        /// and analytics.
        /// </summary>
        public string id;

        public UnityEngine.UI.Text NameLabel;

        public UnityEngine.UI.Image Icon;
        #endregion Public Fields

        #region Private Fields
        [Inject]
        private PlayerModel playerModel;

        [Inject]
        private global::AirlineTycoon.AnalyticsManager analyticsManager;

        [Inject]
        private EventsManager eventsManager;
        #endregion Private Fields

        #region Public Methods
        public void OnClick()
        {
            Language.SwitchLanguage(this.id);
            this.playerModel.Locale = this.id;
            this.analyticsManager.Log_Language_selected(this.id);
            this.eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }
        #endregion Public Methods
    }
}
