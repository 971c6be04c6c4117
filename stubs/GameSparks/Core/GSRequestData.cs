// Stand-in for the GameSparks client SDK (GameSparks.Core.GSRequestData): data the game attaches to a request.
using System.Collections.Generic;

namespace GameSparks.Core
{
	public class GSRequestData : GSData
	{
		public GSRequestData(IDictionary<string, object> data) : base(data)
		{
		}
	}
}
