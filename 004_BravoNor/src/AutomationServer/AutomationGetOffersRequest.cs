/*
 * Request with no payload of its own; GetRequestType returns whatever Type was set to.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationGetOffersRequest : AutomationRequest
	{
        public AutomationGetOffersRequest()
		{
		}
		
		public AutomationRequestType Type {get; set;}
		public AutomationRequestType GetRequestType ()
		{
			return Type;
		}
	}
}
