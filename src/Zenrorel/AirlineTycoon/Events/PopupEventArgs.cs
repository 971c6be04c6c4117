/*
 * Carries the popup id, title and close button flag, fixed at construction.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
    public class PopupEventArgs : EventsManagerArgs
    {
        /// <summary>
        /// The constructor leaves PopupToIgnore at its default of 0. It is the only property with a
        /// public setter and must be assigned after construction.
        /// </summary>
        public PopupEventArgs(int popupId, string title, bool showCloseButton = true)
        {
            PopupId = popupId;
            Title = title;
            ShowCloseButton = showCloseButton;
        }

        public string Title { get; private set; }
        public int PopupId { get; private set; }
        public bool ShowCloseButton { get; private set; }

        /// <summary>
        /// When showing this popup, we can optionally ignore another popup.
        /// </summary>
        public int PopupToIgnore { get; set; }
    }
}
