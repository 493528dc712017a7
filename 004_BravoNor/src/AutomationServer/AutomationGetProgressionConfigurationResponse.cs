/*
 * Holds the progression configuration response in a container for serialization; the constructor
 * stamps the request type name into ResquestType.
 */
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public class AutomationGetProgressionConfigurationResponseContainer
    {
        public AutomationGetProgressionConfigurationResponse ResponseMessage;
        public AutomationGetProgressionConfigurationResponseContainer(AutomationGetProgressionConfigurationResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationGetProgressionConfigurationResponse
    {
        public string ResquestType;
        public string Result;
        /// <summary>
        /// The handler creates this list before any lookup, so on Fail it is empty rather than
        /// null.
        /// </summary>
        public List<AutomationProgressionInfo> ProgressionList;
        public string ResultMessage = string.Empty;

        public AutomationGetProgressionConfigurationResponse()
        {
            ResquestType = AutomationRequestType.GetProgressionConfiguration.ToString();
        }
    }
}
