/*
 * Request with no payload of its own; GetRequestType returns whatever Type was set to.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationGetLoadTimeListRequest : AutomationRequest
	{
        public AutomationGetLoadTimeListRequest()
		{
		}
		
		public AutomationRequestType Type {get; set;}
		public AutomationRequestType GetRequestType ()
		{
			return Type;
		}
	}
}
