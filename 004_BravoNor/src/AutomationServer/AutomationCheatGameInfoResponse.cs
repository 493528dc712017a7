/*
 * Carries the reply to a cheat request that returns text, such as game debug info or the random
 * seed: a container wraps one message whose request type is set to Cheat when it is constructed.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationCheatGameInfoResponseContainer
    {
        public AutomationCheatGameInfoResponse ResponseMessage;

        public AutomationCheatGameInfoResponseContainer(AutomationCheatGameInfoResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationCheatGameInfoResponse
    {
        public string ResquestType;
        public string Result;
        public string ResultMessage = string.Empty;
        public string GameInfo;

        public AutomationCheatGameInfoResponse()
        {
            ResquestType = AutomationRequestType.Cheat.ToString();
        }
    }
}
