/*
 * Answers a localized text request by loading all localized strings through the injected
 * LocalizationMapper and returning them as a JSON-ready dictionary. The request class carries only
 * its Type. The handler copies the loaded strings into a fresh response and marks it Pass or Fail.
 * It then converts the container with AutomationObjectParser, so the reply nests everything under
 * a ResponseMessage key.
 */
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using UnityEngine;
using BravoNor.Utilities;
using strange.framework.api;
using UnityEngine.UI;

namespace BravoNor.AutomationServer
{
    public class AutomationLocalizedTextRequest : AutomationRequest
    {
        public AutomationLocalizedTextRequest()
        {
        }

        #region IAutomationRequest implementation

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

        #endregion
    }

    public class AutomationLocalizedTextRequestHandler
    {
        readonly IInjectionBinder InjectionBinder;
        /// <summary>
        /// Holds the strings from the latest request and is replaced on each call.
        /// </summary>
        private Dictionary<string, string> StringDictionary;

        public AutomationLocalizedTextRequestHandler(IInjectionBinder injectionBinder)
        {
            this.InjectionBinder = injectionBinder;
        }

        /// <summary>
        /// Result is "Pass" only when at least one string was copied. A null binder, a null result
        /// from LoadLocalizedStrings or an empty set all give "Fail" with a message. Pass replies
        /// keep ResultMessage at its empty default.
        /// </summary>
        public IDictionary<string, object> HandleRequest(AutomationLocalizedTextRequest request)
        {
            var localizedTextResponse = new AutomationLocalizedTextResponseContainer(new AutomationLocalizedTextResponse());
            localizedTextResponse.ResponseMessage.LocalizedTextDictionary = new Dictionary<string, string>();
            if (InjectionBinder != null)
            {
                var localizationMapper = InjectionBinder.GetInstance<BravoNor.Utilities.LocalizationMapper>();
                StringDictionary = localizationMapper.LoadLocalizedStrings();
                if (StringDictionary != null)
                {
                    foreach (KeyValuePair<string, string> item in StringDictionary)
                    {
                        localizedTextResponse.ResponseMessage.LocalizedTextDictionary.Add(item.Key, item.Value);
                    }
                }
            }
            if (localizedTextResponse.ResponseMessage.LocalizedTextDictionary.Count > 0)
            {
                localizedTextResponse.ResponseMessage.Result = "Pass";
            }
            else
            {
                localizedTextResponse.ResponseMessage.Result = "Fail";
                localizedTextResponse.ResponseMessage.ResultMessage = "Unable to get localized text";
            }
            return ConvertResponse(localizedTextResponse);
        }

        /// <summary>
        /// Returns null only for a null container; otherwise returns the reflected map of the
        /// container's public fields and properties.
        /// </summary>
        private IDictionary<string, object> ConvertResponse(AutomationLocalizedTextResponseContainer responseMessage)
        {
            IDictionary<string, object> ret = null;
            if (responseMessage != null)
            {
                ret = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return ret;
        }
    }

    public class AutomationLocalizedTextResponseContainer
    {
        public AutomationLocalizedTextResponse ResponseMessage;

        public AutomationLocalizedTextResponseContainer(AutomationLocalizedTextResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationLocalizedTextResponse
    {
        public string ResquestType;
        public string Result;
        /// <summary>
        /// AutomationObjectParser treats this dictionary as an IEnumerable, so it comes out as a
        /// list of key/value pair maps rather than a single JSON object.
        /// </summary>
        public Dictionary<string, string> LocalizedTextDictionary;
        public string ResultMessage = string.Empty;

        public AutomationLocalizedTextResponse()
        {
            // The request type is stored as the enum member's name text, GetLocalizedText.
            ResquestType = AutomationRequestType.GetLocalizedText.ToString();
        }
    }
}
