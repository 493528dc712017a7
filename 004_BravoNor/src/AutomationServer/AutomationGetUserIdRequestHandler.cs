/*
 * Reports the current user's identity to automation clients as a JSON-ready dictionary. The
 * response container is built first and filled inside a try, so any exception returns Fail with
 * its message.
 */
using System;
using System.Collections.Generic;
using BravoNor.Identity;
using strange.extensions.injector.api;
using strange.framework.api;

namespace BravoNor.AutomationServer
{
    public class AutomationGetUserIdRequestHandler
    {
        private readonly IInjectionBinder InjectionBinder;


        public AutomationGetUserIdRequestHandler(IInjectionBinder injectionBinder)
        {
            InjectionBinder = injectionBinder;
        }

        public IDictionary<string, object> HandleRequest(AutomationGetUserIdRequest request)
        {
            AutomationGetUserIdResponseContainer container = new AutomationGetUserIdResponseContainer(new AutomationGetUserIdResponse());
            try
            {
                // IdentityProvider is resolved from the binder twice; when there is no identity
                // the id is "Unknown" and the result is still Pass.
                container.ResponseMessage.UserId = InjectionBinder.GetInstance<IdentityProvider>().HasIdentity() ? InjectionBinder.GetInstance<IdentityProvider>().GetIdentity() : "Unknown";
                container.ResponseMessage.Result = "Pass";
                
            }
            catch (Exception e)
            {
                container.ResponseMessage.Result = "Fail";
                container.ResponseMessage.ResultMessage = e.Message;
            }

            return ConvertResponse(container);
        }

        private IDictionary<string, object> ConvertResponse(AutomationGetUserIdResponseContainer responseMessage)
        {
            IDictionary<string, object> responseDictionary = null;
            if (responseMessage != null)
            {
                responseDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return responseDictionary;
        }
    }
}
