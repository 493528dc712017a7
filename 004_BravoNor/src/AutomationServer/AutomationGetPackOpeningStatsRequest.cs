/*
 * Pack-opening-stats request that names a pack, a command and an iteration count alongside the
 * type GetRequestType returns.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationGetPackOpeningStatsRequest : AutomationRequest
	{
        public AutomationGetPackOpeningStatsRequest()
		{
		}
		
		public AutomationRequestType Type {get; set;}
		public string PackId {get; set;}
		public AutomationPackOpeningCommandType Command {get;set;}
		public int Iterations {get;set;}

		public AutomationRequestType GetRequestType ()
		{
			return Type;
		}
	}
}
