/*
 * Holds the user id response in a container for serialization; the constructor stamps the request
 * type name, and the handler sets UserId, Result and ResultMessage.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationGetUserIdResponseContainer
    {
        public AutomationGetUserIdResponse ResponseMessage;
        public AutomationGetUserIdResponseContainer(AutomationGetUserIdResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationGetUserIdResponse
    {
        public string ResquestType;
        public string Result;
        public string UserId;
        public string ResultMessage = string.Empty;

        public AutomationGetUserIdResponse()
        {
            ResquestType = AutomationRequestType.GetUserId.ToString();
        }
    }
}
