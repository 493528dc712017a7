/*
 * A user id request that carries the settable Type returned by GetRequestType and a UserId
 * property.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationGetUserIdRequest : AutomationRequest
    {


        public AutomationGetUserIdRequest()
        {

        }
        public AutomationRequestType Type { get; set; }
        public string UserId { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

    }
}
