/*
 * Hierarchy response payload. The container wraps one response holding result, message and the
 * list of root nodes. Its request-type name comes from the enum value passed to its constructor,
 * which the handler sets to GetMessageHierarchy.
 */
using System.Collections.Generic;
namespace BravoNor.AutomationServer
{
	public class AutomationGetGameHierarchyResponseContainer
	{
		public AutomationGetGameHierarchyResponse ResponseMessage;
		
		public AutomationGetGameHierarchyResponseContainer (AutomationGetGameHierarchyResponse responseMessage)
        {
			ResponseMessage = responseMessage;
		}
	}

    public class AutomationGetGameHierarchyResponse
	{
		public string ResquestType;
		public string Result;
        public string ResultMessage = string.Empty;
        public List<AutomationJsonGameObject> JsonGameObjectList;
        public AutomationGetGameHierarchyResponse (AutomationRequestType automationRequestType)
		{
			ResquestType = automationRequestType.ToString();
		}
	
	}
}
