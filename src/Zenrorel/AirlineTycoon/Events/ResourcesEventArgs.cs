/*
 * Carries resource totals, added amounts, an origin string and a sign flag for a resource change
 * event.
 */
using System.Collections.Generic;
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
   public class ResourcesEventArgs : EventsManagerArgs
   {
      public ResourcesEventArgs(IList<int> resources, IList<int> addedResources, string origin, bool isPositive)
      {
         // Both lists are stored by reference, not copied, so any later change by the caller shows
         // up in handlers.
         Resources = resources;
         AddedResources = addedResources;
         Origin = origin;
         IsPositive = isPositive;
      }

      public IList<int> Resources { get; private set; }
	   public IList<int> AddedResources { get; private set; }
	   public string Origin { get; private set; }
	   public bool IsPositive { get; private set; }
   }
}
