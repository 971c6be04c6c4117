// Stand-in for the GameSparks client SDK (GameSparks.Core.GSTypedResponse): the common part of every answer.
namespace GameSparks.Core
{
	public class GSTypedResponse
	{
		protected readonly GSData response;

		public GSTypedResponse(GSData response)
		{
			this.response = response;
		}

		public bool HasErrors
		{
			get { return response.BaseData.ContainsKey("error"); }
		}

		// The local server's errors hold one entry, "error", whose value is a message key.
		public GSData Errors
		{
			get { return response.GetGSData("error"); }
		}

		public GSData ScriptData
		{
			get { return response.GetGSData("scriptData"); }
		}
	}
}
