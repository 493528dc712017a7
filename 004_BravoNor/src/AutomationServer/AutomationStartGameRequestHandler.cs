/*
 * Answers a start-game automation request by dispatching the request through an injected signal
 * and reporting the outcome. The result is turned into a dictionary for the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Cheats;

namespace BravoNor.AutomationServer
{
    public class AutomationStartGameRequestHandler
    {
        private readonly strange.extensions.injector.api.IInjectionBinder InjectionBinder;

        public AutomationStartGameRequestHandler(strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            InjectionBinder = injectionBinder;
        }

        /// <summary>
        /// The reply is always tagged StartGame. Result is "Pass" once Dispatch returns without
        /// throwing, which only means the signal was sent. An exception, or the absence of a
        /// binder, yields "Fail" with a message.
        /// </summary>
        public IDictionary<string, object> HandleRequest(AutomationStartGameRequest request)
        {
            var responseMessage = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.StartGame));
            if (InjectionBinder != null)
            {
                try
                {
                    // GetInstance and Dispatch sit inside the try block, so a binding failure or
                    // an exception thrown by a listener also becomes a "Fail" reply.
                    PlayAutomatedGameSignal playAutomationGameSignal = InjectionBinder.GetInstance<PlayAutomatedGameSignal>();
                    playAutomationGameSignal.Dispatch(request);
                    responseMessage.ResponseMessage.Result = "Pass";
                }
                catch (Exception ex)
                {
                    responseMessage.ResponseMessage.Result = "Fail";
                    responseMessage.ResponseMessage.ResultMessage = ex.Message;
                }
            }
            else
            {
                responseMessage.ResponseMessage.Result = "Fail";
                responseMessage.ResponseMessage.ResultMessage = "No Injection InjectionBinder";
            }

            return ConvertResponse(responseMessage);
        }

        /// <summary>
        /// Returns null when given null. Otherwise the container is turned into a dictionary by
        /// AutomationObjectParser.
        /// </summary>
        private IDictionary<string, object> ConvertResponse(AutomationResponseContainerGeneric responseMessage)
        {
            IDictionary<string, object> jsonDataDict = null;
            if (responseMessage != null)
            {
                jsonDataDict = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return jsonDataDict;
        }
    }
}
