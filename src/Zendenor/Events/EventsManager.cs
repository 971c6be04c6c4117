using System;
using System.Collections.Generic;

namespace Zendenor.Events
{
	/// <summary>
	/// Hands each broadcast event to the listeners of its id, in the order they were added.
	/// </summary>
	public class EventsManager
	{
		private IDictionary<int, List<Action<object, EventsManagerArgs>>> listeners = new Dictionary<int, List<Action<object, EventsManagerArgs>>>();

		public void AddListener(int eventId, Action<object, EventsManagerArgs> listener)
		{
			List<Action<object, EventsManagerArgs>> list;
			if (!listeners.TryGetValue(eventId, out list))
			{
				list = new List<Action<object, EventsManagerArgs>>();
				listeners.Add(eventId, list);
			}
			list.Add(listener);
		}

		public void RemoveListener(int eventId, Action<object, EventsManagerArgs> listener)
		{
			List<Action<object, EventsManagerArgs>> list;
			if (listeners.TryGetValue(eventId, out list))
			{
				list.Remove(listener);
			}
		}

		/// <summary>
		/// Without args the listeners get a plain EventsManagerArgs; either way its Id is set to eventId.
		/// The listeners are copied first, so one may remove itself while it is called.
		/// </summary>
		public void Broacast(int eventId, object sender, EventsManagerArgs args = null)
		{
			List<Action<object, EventsManagerArgs>> list;
			if (!listeners.TryGetValue(eventId, out list))
			{
				return;
			}
			if (args == null)
			{
				args = new EventsManagerArgs();
			}
			args.Id = eventId;
			foreach (Action<object, EventsManagerArgs> listener in list.ToArray())
			{
				listener(sender, args);
			}
		}
	}
}
