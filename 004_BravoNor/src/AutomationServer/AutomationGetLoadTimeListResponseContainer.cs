/*
 * Load-time response payload. Unlike the other responses, its response type is nested in the
 * container, so outside code names it
 * AutomationGetLoadTimeListResponseContainer.AutomationGetLoadTimeListResponse. Its request-type
 * name is fixed to GetLoadTimeList at construction.
 */
using System.Collections.Generic;
namespace BravoNor.AutomationServer
{
	public class AutomationGetLoadTimeListResponseContainer
	{
        public AutomationGetLoadTimeListResponse ResponseMessage;
        public AutomationGetLoadTimeListResponseContainer(AutomationGetLoadTimeListResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }

        public class AutomationGetLoadTimeListResponse
        {
            public string ResquestType;
            public string Result;
            public string ResultMessage = string.Empty;
            public List<AutomationLoadTime> LoadTimeList;
            public AutomationGetLoadTimeListResponse()
            {
                ResquestType = AutomationRequestType.GetLoadTimeList.ToString();
            }
        }
    }
}
