/*
 * Request object that carries only a settable Type; GetRequestType returns whatever was assigned,
 * or the enum's zero value if nothing was.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.framework.api;

namespace BravoNor.AutomationServer
{
    public class AutomationQuitRequest : AutomationRequest
    {
        public AutomationQuitRequest() { }

        #region IAutomationRequest implementation

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

        #endregion
    }
}
