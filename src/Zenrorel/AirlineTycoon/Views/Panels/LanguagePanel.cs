/*
 * Panel for language choice. LoadContent does nothing, and the close button only calls OnBack.
 */
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine;
using Zenject;

using AirlineTycoon;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    public class LanguagePanel : BasePanel
    {

        [Inject]
        private PlayerModel playerModel;

        public LanguagePanel()
        {
        }

        internal void LoadContent()
        {

        }

        public void OnCloseButton()
        {
            OnBack();
        }
    }
}
