/*
 * Event arguments carrying a system message's text and its kind (positive, negative or system),
 * both set once in the constructor.
 */
using System;
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events {
	public class SystemMessageEventArgs : EventsManagerArgs {
		public enum MessageType {
			Positive,
			Negative,
			System
		}

		public string Message { get; private set; }
		public MessageType Type { get; private set; }

		public SystemMessageEventArgs(string message, MessageType messageType) {
			this.Message = message;
			this.Type = messageType;
		}
	}
}
