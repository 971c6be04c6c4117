/*
 * Keeps track of one open panel and one open popup, and opens or closes them when the events
 * manager raises show and close events. Content is registered beforehand under integer ids with
 * RegisterPopup and RegisterPanel. Show events look the id up and hand the matching content to the
 * popup box or panel box. Initialize, called by Zenject through IInitializable, subscribes the
 * handlers and resets the panel state, so events raised before it runs are not handled. The
 * current ids and displayed flags are updated together on every show and hide.
 */
using Zenrorel.AirlineTycoon.Events;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zendenor.Logs;
using System.Collections.Generic;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Views.Panels.Groups;

namespace Zenrorel.AirlineTycoon.Managers
{
    public class PopupAndPanelsManager : IInitializable
    {
        [Inject]
        public LogManager log;

        [Inject]
        public PopupBox popupBox;
        [Inject]
        public PanelBox panelBox;

        [Inject]
        public EventsManager eventsManager;

        private IDictionary<int, IPanelGroup> panelContentDict;
        private IDictionary<int, IPopupContent> popupContentDict;

        /// <summary>
        /// Id of the open panel, or -1 when none is open; OnShowPanel compares incoming ids with it
        /// to decide whether to toggle.
        /// </summary>
        private int currentPanel;
        private int currentPopup;

        public bool PanelIsDisplayed
        {
            get;
            private set;
        }

        public bool PopupIsDisplayed
        {
            get;
            private set;
        }


        public PopupAndPanelsManager()
        {
            popupContentDict = new Dictionary<int, IPopupContent>();
            panelContentDict = new Dictionary<int, IPanelGroup>();
        }

        public void Initialize()
        {
            eventsManager.AddListener(EventList.SHOW_POPUP, OnShowPopup);
            eventsManager.AddListener(EventList.SHOW_PANEL, OnShowPanel);

            eventsManager.AddListener(EventList.CLOSE_PANEL, OnClosePanel);
            eventsManager.AddListener(EventList.CLOSE_POPUP, OnClosePopup);

            eventsManager.AddListener(EventList.HIDE_POPUP_CLOSE, OnHidePopupCloseButton);

            currentPanel = -1;
            PanelIsDisplayed = false;
            PopupIsDisplayed = false;
        }


        #region EventHandlers
        private void OnHidePopupCloseButton(object arg1, EventsManagerArgs arg2)
        {
            popupBox.HideCloseButton();
        }

        /// <summary>
        /// A close request whose PopupEventArgs names the open popup as PopupToIgnore is dropped:
        /// with popup 3 open and PopupToIgnore 3, the popup stays open. Args of any other type
        /// close whatever popup is open.
        /// </summary>
        private void OnClosePopup(object arg1, EventsManagerArgs arg2)
        {
            bool processRequest = true;
            if (arg2 is PopupEventArgs)
            {
                PopupEventArgs args = (PopupEventArgs)arg2;
                int popupToIgnore = args.PopupToIgnore;
                if (currentPopup == popupToIgnore)
                {
                    processRequest = false;
                }
            }

            if (processRequest)
            {
                currentPopup = -1;
                popupBox.Hide(true);
                PopupIsDisplayed = false;
            }
        }

        private void OnClosePanel(object arg1, EventsManagerArgs arg2)
        {
            currentPanel = -1;
            panelBox.Hide(true);
            PanelIsDisplayed = false;
        }

        /// <summary>
        /// SHOW_PANEL works as a toggle. With panel 2 open, another request for 2 hides it and
        /// resets currentPanel to -1. A different id first hides the current panel without the true
        /// flag and then shows the new one. The args must be PanelEventArgs, or the cast throws.
        /// </summary>
        private void OnShowPanel(object sender, EventsManagerArgs eventArgs)
        {
            if (currentPanel != ((PanelEventArgs)eventArgs).PanelId)
            {
                panelBox.Hide(false);
                ShowPanel(((PanelEventArgs)eventArgs).PanelId, ((PanelEventArgs)eventArgs).Title, ((PanelEventArgs)eventArgs).UseInnerOverlay);
            }
            else
            {
                panelBox.Hide(true);
                currentPanel = -1;
                PanelIsDisplayed = false;
            }
        }

        /// <summary>
        /// Unlike panels, popups do not toggle: every request hides the current popup and shows the
        /// requested one, even when it has the same id.
        /// </summary>
        private void OnShowPopup(object sender, EventsManagerArgs eventArgs)
        {

            popupBox.Hide(false);
            ShowPopup(((PopupEventArgs)eventArgs).PopupId, ((PopupEventArgs)eventArgs).Title, ((PopupEventArgs)eventArgs).ShowCloseButton);
        }
        #endregion

        /// <summary>
        /// Dictionary.Add throws on a duplicate id, so each popup id can be registered only once;
        /// RegisterPanel behaves the same way.
        /// </summary>
        public void RegisterPopup(int id, IPopupContent content)
        {
            popupContentDict.Add(id, content);
        }

        public void RegisterPanel(int id, IPanelGroup group)
        {
            panelContentDict.Add(id, group);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an id that was never registered;
        /// ShowPanel behaves the same way.
        /// </summary>
        private void ShowPopup(int id, string title, bool showCloseButton)
        {
            currentPopup = id;
            popupBox.Show(popupContentDict[id], title, true, showCloseButton);
            PopupIsDisplayed = true;
        }

        private void ShowPanel(int id, string title, bool useInnerOverlay)
        {
            currentPanel = id;
            panelBox.Show(panelContentDict[id], title, true, useInnerOverlay);
            PanelIsDisplayed = true;
        }
    }
}
