/*
 * Shows the tutorial guide character from the HUD with a dialog key picked from the player's
 * progress. Below level 2 it shows one line, and while the player owns fewer than three airplanes
 * it shows another. Otherwise it shows a random line.
 */
using Zendenor.Core;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components
{

    public class FTUELadyButton : ZendenorBaseMonoBehaviour
    {
        #region Private Fields

        [Inject]
        private PlayerModel playerModel;

        private FTUECharacterAnimation character;

        [Inject]
        private HUDMediator hud;

        private int lastId;
        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// Runs after injection, so the HUD is available when the character reference is taken;
        /// Show depends on this reference.
        /// </summary>
        [PostInject]
        private void Init()
        {
            this.character = hud.character;
        }

        public void Show()
        {
            this.character.gameObject.SetActive(true);
            string dialog = string.Empty;
            if (this.playerModel.Level < 2)
            {
                dialog = "ATM_GENERAL_LADY_0";
            }
            else if (this.playerModel.GetPlayerAirplanes().Count < 3)
            {
                dialog = "ATM_GENERAL_LADY_1";
            }
            else
            {
                // Unity's integer Range excludes the upper bound, giving 2 to 7. A repeat of the
                // last id moves one step on, wrapping 7 back to 2, so the same line never shows
                // twice in a row.
                int newId = UnityEngine.Random.Range(2, 8);
                if (newId != this.lastId)
                {
                    this.lastId = newId;
                }
                else
                {
                    this.lastId++;
                    if (this.lastId > 7)
                    {
                        this.lastId = 2;
                    }
                }
                dialog = "ATM_GENERAL_LADY_" + this.lastId;
            }
            this.character.Show(dialog, 1, true);
        }
        #endregion Private Methods
    }
}
