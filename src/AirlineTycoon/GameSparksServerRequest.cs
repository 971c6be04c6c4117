/*
 * Sends one server event by key through a GameSparks LogEventRequest. Callers fill Data first;
 * Send then copies each entry into an event attribute and wraps the reply in a
 * GameSparksServerResponse for the callback.
 */
using System;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Core;
using Zendenor;

namespace AirlineTycoon
{
	/// <summary>
	/// A call of a server event by its key; each entry of Data goes as one attribute of the event.
	/// </summary>
	public class GameSparksServerRequest
	{
		private string eventKey;

		public GameSparksServerRequest(string eventKey)
		{
			this.eventKey = eventKey;
			Data = new DataObject();
		}

		public IDataObject Data { get; private set; }

		public void Send(Action<GameSparksServerResponse> callback)
		{
			LogEventRequest request = new LogEventRequest().SetEventKey(eventKey);
			// Each value is sent as one of three attribute kinds. Strings go as they are, and
			// nested dictionaries go as GSRequestData. Anything else goes through Convert.ToInt64,
			// so 2.7 is sent as 3, null as 0, and a value Convert cannot turn into a number throws
			// before the request is sent.
			foreach (KeyValuePair<string, object> pair in Data.Data)
			{
				if (pair.Value is string)
				{
					request.SetEventAttribute(pair.Key, (string)pair.Value);
				}
				else if (pair.Value is IDictionary<string, object>)
				{
					request.SetEventAttribute(pair.Key, new GSRequestData((IDictionary<string, object>)pair.Value));
				}
				else
				{
					request.SetEventAttribute(pair.Key, Convert.ToInt64(pair.Value));
				}
			}
			// Errors and script data from the reply are passed through unchanged;
			// GameSparksServerResponse picks the first error as its message.
			request.Send((response) => {
				callback(new GameSparksServerResponse(response.HasErrors, response.Errors, response.ScriptData));
			});
		}
	}
}
