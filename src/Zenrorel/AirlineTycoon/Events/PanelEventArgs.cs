/*
 * Carries the panel id, title and overlay choice for a panel event, all fixed at construction.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
    public class PanelEventArgs : EventsManagerArgs
   {
        /// <summary>
        /// useInnerOverlay defaults to false, so callers that omit it get the basic overlay.
        /// </summary>
        public PanelEventArgs(int panelId, string title, bool useInnerOverlay = false)
      {
            PanelId = panelId;
            Title = title;
            UseInnerOverlay = useInnerOverlay;
        }

        public int PanelId { get; private set; }
        public string Title { get; private set; }

        /// <summary>
        /// Tells the panels manager whether it can use the inner overlay instead of the basic one.
        /// </summary>
        public bool UseInnerOverlay { get; private set; }
   }
}
