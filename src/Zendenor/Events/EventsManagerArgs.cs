using System;

namespace Zendenor.Events
{
	/// <summary>
	/// What a listener receives with an event; Id is the id that was broadcast.
	/// </summary>
	public class EventsManagerArgs : EventArgs
	{
		public int Id { get; set; }
	}
}
