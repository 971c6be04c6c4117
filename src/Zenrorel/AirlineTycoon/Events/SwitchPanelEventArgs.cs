/*
 * Carries a panel position plus an index that may differ from it.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
   public class SwitchPanelEventArgs : EventsManagerArgs
   {
      public SwitchPanelEventArgs(int position, int index = 0)
      {
         Position = position;
         // Because 0 doubles as the no-index marker, an explicit index of 0 is replaced as well.
         // For example, (2, 0) gives Index 2, while (2, 3) gives 3.
         if (index == 0)
         {
            // No index was given, use position
            index = Position;
         }
         Index = index;
      }

      public int Position { get; private set; }
      
      public int Index { get; private set; }
   }
}
