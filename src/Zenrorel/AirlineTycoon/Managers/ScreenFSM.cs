/*
 * Declares the screen navigation state machine as a subclass of FSM. Its only member is an empty
 * constructor, so all its behaviour comes from the base class.
 */
using Zendenor.FSM;
using Zendenor.FSM.StateArgs;
using Zendenor.Popup;
using Zenrorel.AirlineTycoon.Commands;
using Zenrorel.AirlineTycoon.Commands.LoadScreenCommands;
using Zenrorel.AirlineTycoon.Commands.PopupCommands;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Signals;
using Zenrorel.AirlineTycoon.Signals.LoadScreenNotifications;
using Zenrorel.AirlineTycoon.Signals.UINavigationNotifications;
using Zenrorel.AirlineTycoon.States;
using Zenrorel.AirlineTycoon.Views;
using Zenject;

namespace Zenrorel.AirlineTycoon.Managers
{
    /// <summary>
    /// Controls the navigation within the game
    /// </summary>
    public class ScreenFSM : FSM
    {
        /// <summary>
        /// Takes no parameters, so it can be created without arguments; the base FSM's
        /// parameterless constructor runs implicitly.
        /// </summary>
        public ScreenFSM()
        {
        }
    }
}
