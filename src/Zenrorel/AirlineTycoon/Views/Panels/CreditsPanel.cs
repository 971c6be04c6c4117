/*
 * Credits screen panel whose only behavior is its close button, which routes to the back
 * navigation inherited from BasePanel.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class CreditsPanel : BasePanel
    {
        #region Injected Properties
        [Inject]
        PlayerModel playerModel;
        #endregion

        #region Private Methods
        internal void LoadContent()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Closing reuses the inherited OnBack, so it follows the same path as any other back
        /// navigation.
        /// </summary>
        public void OnCloseButton()
        {
            OnBack();
        }
        #endregion
    }
}
