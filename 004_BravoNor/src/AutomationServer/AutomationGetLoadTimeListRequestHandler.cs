/*
 * Answers a load-time request. It reads the Timings and TimingSteps lists of the injected
 * AutomationServerData, turns each entry into an AutomationLoadTime, and returns the response as a
 * JSON-ready dictionary. TimingSteps entries get the "Step_" prefix argument and plain timings an
 * empty one. Any exception yields "Fail" with the exception message.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;
using strange.extensions.injector.api;

namespace BravoNor.AutomationServer
{
    public class AutomationGetLoadTimeListRequestHandler
	{
		private readonly IInjectionBinder InjectionBinder;
		
		public AutomationGetLoadTimeListRequestHandler (IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
        }
		
		public IDictionary<string, object> HandleRequest(AutomationGetLoadTimeListRequest request)
		{
            AutomationGetLoadTimeListResponseContainer responseMessage = new AutomationGetLoadTimeListResponseContainer(new AutomationGetLoadTimeListResponseContainer.AutomationGetLoadTimeListResponse());
            // Set before the try, so a failed request still returns a list with whatever entries
            // were added before the failure.
            responseMessage.ResponseMessage.LoadTimeList = new List<AutomationLoadTime>();
			try
			{
                // AutomationServerData is resolved separately for each list. A null list makes its
                // foreach throw, which the catch turns into Fail.
                List<TimingData> timings = InjectionBinder.GetInstance<AutomationServerData>().Timings;
                List<TimingData> timingSteps = InjectionBinder.GetInstance<AutomationServerData>().TimingSteps;
                foreach (TimingData timingData in timings)
                {
                    responseMessage.ResponseMessage.LoadTimeList.Add(new AutomationLoadTime(timingData, string.Empty));
                }

                // Steps are appended after all plain timings, so every "Step_" entry follows every
                // plain entry in the list.
                foreach (TimingData timingData in timingSteps)
                {
                    responseMessage.ResponseMessage.LoadTimeList.Add(new AutomationLoadTime(timingData, "Step_"));
                }
                responseMessage.ResponseMessage.Result = "Pass";
			}
			catch (System.Exception exception)
			{
				responseMessage.ResponseMessage.Result = "Fail";
                responseMessage.ResponseMessage.ResultMessage = exception.Message;
			}
            return ConvertResponse(responseMessage);
		}
        private IDictionary<string, object> ConvertResponse(AutomationGetLoadTimeListResponseContainer responseMessage)
		{
			IDictionary<string, object> responseMessageAsDictionary = null;
			if(responseMessage!=null)
			{
				responseMessageAsDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
			}
			return responseMessageAsDictionary;
		}
	}
}
