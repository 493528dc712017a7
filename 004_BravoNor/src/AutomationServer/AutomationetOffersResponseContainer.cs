/*
 * Offers response payload. The container wraps one AutomationGetOffersResponse holding result,
 * message and the offer list the handler sets from its static Offers. Its request-type name is
 * fixed to GetOffers at construction.
 */
using System.Collections.Generic;
namespace BravoNor.AutomationServer
{
	public class AutomationetOffersResponseContainer
	{
		public AutomationGetOffersResponse ResponseMessage;
		
        public AutomationetOffersResponseContainer(AutomationGetOffersResponse responseMessage)
        {
			ResponseMessage = responseMessage;
		}
	}

    public class AutomationGetOffersResponse
	{
		public string ResquestType;
		public string Result;
        public string ResultMessage = string.Empty;
		public List<AutomationOfferInfo> Offers;
        public AutomationGetOffersResponse()
		{
			ResquestType = AutomationRequestType.GetOffers.ToString();
		}
	}
}
