/*
 * Request object with no payload beyond its settable Type, which GetRequestType returns unchanged;
 * if never set, Type reads as the enum's zero value.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.framework.api;

namespace BravoNor.AutomationServer
{
    public class AutomationKeepAliveRequest : AutomationRequest
    {
        public AutomationKeepAliveRequest() { }

        #region IAutomationRequest implementation

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

        #endregion
    }
}
