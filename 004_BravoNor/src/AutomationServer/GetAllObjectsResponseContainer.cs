/*
 * Wraps the GetAllObjects reply in a container whose ResponseMessage holds the request type, the
 * result, the collected objects and a message.
 */
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public class GetAllObjectsResponseContainer
    {
        public GetAllObjectsResponse ResponseMessage;

        public GetAllObjectsResponseContainer(GetAllObjectsResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class GetAllObjectsResponse
    {
        public string ResquestType;
        public string Result;
        public List<ObjectInfo> Objects;
        /// <summary>
        /// ResultMessage starts empty rather than null. ResquestType is set from the request type
        /// when the response is built.
        /// </summary>
        public string ResultMessage = string.Empty;

        public GetAllObjectsResponse()
        {
            ResquestType = AutomationRequestType.GetAllObjects.ToString();
        }
    }
}
