/*
 * Card-list response payload. The container's one ResponseMessage field holds result, message and
 * card list, plus a request-type name set from AutomationRequestType.GetCardList at construction.
 */
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public class AutomationGetCardListResponseContainer
    {
        public AutomationGetCardListResponse ResponseMessage;
        public AutomationGetCardListResponseContainer(AutomationGetCardListResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationGetCardListResponse
    {
        public string ResquestType;
        public string Result;
        /// <summary>
        /// Stays empty on success, because only the failure path assigns it.
        /// </summary>
        public string ResultMessage = string.Empty;
        public List<AutomationCardInfo> CardList;
        public AutomationGetCardListResponse()
        {
            ResquestType = AutomationRequestType.GetCardList.ToString();
        }
    }
}
