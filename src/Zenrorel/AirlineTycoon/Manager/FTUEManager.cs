/*
 * Drives the first-time tutorial: each FTUE_NEXT event advances FTUEMediator one step, and when
 * OnNext reports no further step the tutorial is marked complete, the listener removed,
 * FTUE_COMPLETE broadcast and the daily reward offered if the calendar is due.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenject;

namespace Zenrorel.AirlineTycoon.Manager {

  public class FTUEManager {
    [Inject] EventsManager eventsManager;
    [Inject] FTUEMediator FTUEMediator;
    [Inject] PlayerModel model;

    public void Init() {
      // Removing before adding keeps a single subscription even if Init is called more than once.
      eventsManager.RemoveListener(EventList.FTUE_NEXT, OnFTUENext);
      eventsManager.AddListener(EventList.FTUE_NEXT, OnFTUENext);

      FTUEMediator.SetLevel(model.Level);
      // Called directly with null arguments to show the first step for the player's current level.
      OnFTUENext(null, null);
    }

    void OnFTUENext(object arg1, EventsManagerArgs arg2) {
      if (FTUEMediator != null && model.FTUEEnabled) {
        if(!FTUEMediator.OnNext()) {
          model.CompleteTuto();
          eventsManager.RemoveListener(EventList.FTUE_NEXT, OnFTUENext);

          eventsManager.Broacast(EventList.FTUE_COMPLETE, this);

          if (model.IsCalendarDisplayable) {
            eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.DAILY_REWARD, "ATM_GENERAL_PANEL_167", true));
          }
        }
      }
    }
  }
}
