using System.Collections.Generic;
using GameSparks.Core;
using Zendenor;

namespace AirlineTycoon
{
	/// <summary>
	/// A server answer: Success when it carries no error, Message the first error, Data what the
	/// server's script returned (empty when nothing).
	/// </summary>
	public class GameSparksServerResponse
	{
		public GameSparksServerResponse(bool hasErrors, GSData errors, GSData scriptData)
		{
			Success = !hasErrors;
			Message = string.Empty;
			if (errors != null)
			{
				foreach (KeyValuePair<string, object> pair in errors.BaseData)
				{
					Message = pair.Value.ToString();
					break;
				}
			}
			Data = scriptData != null ? new GSDataSerializer().Deserialize(scriptData) : new DataObject();
		}

		public bool Success { get; private set; }
		public string Message { get; private set; }
		public IDataObject Data { get; private set; }
	}
}
