/*
 * Carries the airplane id to show and a ForceFade flag, both fixed at construction. ForceFade is
 * false unless it is passed.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
   public class ShowAirplaneEventArgs : EventsManagerArgs
   {
      public ShowAirplaneEventArgs(string airplaneId, bool forceFade = false)
      {
         AirplaneId = airplaneId;
	      ForceFade = forceFade;
      }

      public string AirplaneId { get; private set; }
      public bool ForceFade { get; private set; }
   }
}
