// Stand-in for the GameSparks client SDK (GameSparks.Core.GSTypedRequest): a request sent through GS to the local server.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
	public abstract class GSTypedRequest<TRequest, TResponse>
		where TRequest : GSTypedRequest<TRequest, TResponse>
		where TResponse : GSTypedResponse
	{
		// The request as it would go on the wire: "@class" names it, the other entries are its fields.
		protected readonly Dictionary<string, object> request = new Dictionary<string, object>();

		protected GSTypedRequest(string requestClass)
		{
			request["@class"] = requestClass;
		}

		protected abstract TResponse Wrap(GSData response);

		// The callback gets the answer on a later frame, with or without errors.
		public void Send(Action<TResponse> callback)
		{
			GS.Send(request, delegate (GSData response) {
				if (callback != null)
					callback(Wrap(response));
			});
		}
	}
}
