/*
 * Request with no payload of its own; GetRequestType returns whatever Type was set to.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationGetGameHierarchyRequest : AutomationRequest
	{
        public AutomationGetGameHierarchyRequest ()
		{
		}
		
		public AutomationRequestType Type {get; set;}
		public AutomationRequestType GetRequestType ()
		{
			return Type;
		}
	}
}
