/*
 * Routes one automation request to a handler chosen by its reported request type, takes the
 * dictionary that handler returns, and turns it into a JSON string. The injection binder given at
 * construction is the only state kept between requests, and it is passed to the handlers that take
 * one. Null requests, None and Error get a failed generic reply built in this class. When a branch
 * leaves the response null, the caller receives an empty string instead of JSON.
 */
using BravoNor.Core.Serialization;
using strange.extensions.injector.api;
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{

	public class AutomationRequestHandler
	{
        /// <summary>
        /// Held for the lifetime of this handler and passed to each binder-taking handler, which is
        /// constructed fresh for every request.
        /// </summary>
        private readonly IInjectionBinder InjectionBinder;

        public AutomationRequestHandler(IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
		}

        /// <summary>
        /// The result and errorMessage arguments, which default to "Pass" and an empty string, are
        /// forwarded only to the scroll, drag-and-drop, cheat and offers handlers; every other
        /// branch ignores them.
        /// </summary>
        public string HandleRequest(AutomationRequest request, string result = "Pass", string errorMessage = "")
        {
            IDictionary<string, object> response = null;
            if (request != null)
            {
                // There is no default branch, so a request type not listed here leaves response
                // null and yields an empty string. Each cast assumes the request's runtime class
                // matches the type it reports; a mismatch throws InvalidCastException rather than
                // producing a failed reply.
                switch (request.GetRequestType())
                {
                    case AutomationRequestType.Tap:
                        response = new AutomationTapRequestHandler(InjectionBinder).HandleRequest((AutomationTapRequest)request);
                        break;
                    case AutomationRequestType.Scroll:
                        response = new AutomationScrollRequestHandler().HandleRequest((AutomationScrollRequest)request, result, errorMessage);
                        break;
                    case AutomationRequestType.DragAndDrop:
                        response = new AutomationDragAndDropRequestHandler().HandleRequest((AutomationDragAndDropRequest)request, result, errorMessage);
						break;
                    case AutomationRequestType.GetMessageHierarchy:
                        response = new AutomationGetGameHierarchyRequestHandler().HandleRequest();
                        break;
                    // KeepAlive does no work and leaves response null, so the reply is an empty
                    // string.
                    case AutomationRequestType.KeepAlive:
                        break;
                    case AutomationRequestType.Quit:
                        // Any value this handler returns is not kept, so response stays null and
                        // the reply is an empty string, as with KeepAlive.
                        new AutomationQuitRequestHandler().HandleRequest();
                        break;
                    case AutomationRequestType.Screenshot:
                        response = new AutomationScreenshotRequestHandler().HandleRequest((AutomationScreenshotRequest)request);
                        break;
                    case AutomationRequestType.Cheat:
						response = new AutomationCheatRequestHandler(InjectionBinder).HandleRequest((AutomationCheatRequest)request, result, errorMessage);
                        break;
                    case AutomationRequestType.None:
                        // None is answered here, not by a handler: a generic container tagged None
                        // is marked "Fail" with a fixed message and flattened to a dictionary.
                        AutomationResponseContainerGeneric noneRequestResponseContainer = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.None));
                        noneRequestResponseContainer.ResponseMessage.Result = "Fail";
                        noneRequestResponseContainer.ResponseMessage.ResultMessage = "Unsupported Request Type or Invalid Json";
                        response = ConvertResponseMessage(noneRequestResponseContainer);
                        break;
                    case AutomationRequestType.Error:
                        AutomationResponseContainerGeneric errorResponseContainer = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Error));
                        errorResponseContainer.ResponseMessage.Result = "Fail";
                        // The reply reuses the error text carried by the request itself, which
                        // requires the request to be an AutomationRequestError.
                        errorResponseContainer.ResponseMessage.ResultMessage = ((AutomationRequestError)request).ErrorMessage;
                        response = ConvertResponseMessage(errorResponseContainer);
                        break;
                    case AutomationRequestType.GetLocalizedText:
                        response = new AutomationLocalizedTextRequestHandler(InjectionBinder).HandleRequest((AutomationLocalizedTextRequest)request);
                        break;
                    case AutomationRequestType.GetProgressionConfiguration:
                        response = new AutomationGetProgressionConfigurationRequestHandler(InjectionBinder).HandleRequest((AutomationGetProgressionConfigurationRequest)request);
                        break;
                    case AutomationRequestType.GetUnlockedHeroes:
                        response = new AutomationGetUnlockedHeroesRequestHandler(InjectionBinder).HandleRequest((AutomationGetUnlockedHeroesRequest)request);
                        break;
                    case AutomationRequestType.StartGame:
                        response = new AutomationStartGameRequestHandler(InjectionBinder).HandleRequest((AutomationStartGameRequest)request);
                        break;
                    case AutomationRequestType.GetOffers:
                        response = new AutomationGetOffersRequestHandler(InjectionBinder).HandleRequest((AutomationGetOffersRequest)request, result, errorMessage);
                        break;
                    case AutomationRequestType.GetAllObjects:
                        // Called statically with no request, binder or result arguments, unlike
                        // the other handlers.
                        response = GetAllObjectsRequestHandler.HandleRequest();
                        break;
                    case AutomationRequestType.GetCardList:
                        response = new AutomationGetCardListRequestHandler(InjectionBinder).HandleRequest((AutomationGetCardListRequest)request);
                        break;
                    case AutomationRequestType.GetUserId:
                        response = new AutomationGetUserIdRequestHandler(InjectionBinder).HandleRequest((AutomationGetUserIdRequest)request);
                        break;
                    case AutomationRequestType.GetPackOpeningStats:
                        response = new AutomationGetPackOpeningStatsRequestHandler(InjectionBinder).HandleRequest((AutomationGetPackOpeningStatsRequest)request);
                        break;
                    case AutomationRequestType.GetLoadTimeList:
                        response = new AutomationGetLoadTimeListRequestHandler(InjectionBinder).HandleRequest((AutomationGetLoadTimeListRequest)request);
                        break;
                }
            }
            else
            {
                // A null request is reported with type Error, not None, so clients see it tagged
                // the same way as an error request but with this fixed message.
                AutomationResponseContainerGeneric noneRequestResponseContainer = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Error));
                noneRequestResponseContainer.ResponseMessage.Result = "Fail";
                noneRequestResponseContainer.ResponseMessage.ResultMessage = "AutomationReuqest was null";
                response = ConvertResponseMessage(noneRequestResponseContainer);
            }

            // Every branch ends here; a null response gives string.Empty rather than a JSON null.
            return SerializeResponseToJson(response);
        }

        /// <summary>
        /// Flattens a generic response container into a dictionary through AutomationObjectParser
        /// so it takes the same serialization path as handler results; a null container gives a
        /// null dictionary.
        /// </summary>
        private IDictionary<string, object> ConvertResponseMessage(AutomationResponseContainerGeneric responseMessage)
        {
            IDictionary<string, object> convertedResponseMessage = null;
            if (responseMessage != null)
            {
                convertedResponseMessage = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }

            return convertedResponseMessage;
        }

        /// <summary>
        /// Creates a new JsonWrapper on each call. Only a non-null dictionary is serialized, so
        /// null input returns string.Empty.
        /// </summary>
        private string SerializeResponseToJson(IDictionary<string, object> convertedResponseMessage)
        {
            var convertedResponse = string.Empty;
            if(convertedResponseMessage != null)
            {
                var jsonWrapper = new JsonWrapper();
                convertedResponse = jsonWrapper.Serialize(convertedResponseMessage);
            }
            return convertedResponse;
            
        }
    }
}
