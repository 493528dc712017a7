/*
 * Request object carrying a settable Type and an ErrorMessage text; GetRequestType returns the
 * assigned Type unchanged, and ErrorMessage stays null unless set.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.framework.api;

namespace BravoNor.AutomationServer
{
    public class AutomationRequestError : AutomationRequest
    {
        public AutomationRequestError() { }

        #region IAutomationRequest implementation

        public AutomationRequestType Type { get; set; }
        public string ErrorMessage { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }


        #endregion
    }
}
