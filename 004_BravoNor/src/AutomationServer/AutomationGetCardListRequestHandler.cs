/*
 * Answers a card-list request. It resolves LocalizationMapper and CardDataProvider from the
 * injector, wraps every card GetAllCards supplies in an AutomationCardInfo, and returns the
 * response as a JSON-ready dictionary. Any exception becomes a "Fail" result carrying only the
 * exception message.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.AutomationServer
{
	public class AutomationGetCardListRequestHandler
	{
		/// <summary>
		/// Injector given at construction. Services are resolved from it on every request, not
		/// cached.
		/// </summary>
		private readonly IInjectionBinder InjectionBinder;
		
		public AutomationGetCardListRequestHandler (IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
        }
		
		public IDictionary<string, object> HandleRequest(AutomationGetCardListRequest request)
		{
			AutomationGetCardListResponseContainer responseMessage = new AutomationGetCardListResponseContainer(new AutomationGetCardListResponse());
            // CardList is set before the try, so a failing request still serializes a list holding
            // any cards added before the exception.
            responseMessage.ResponseMessage.CardList = new List<AutomationCardInfo>();
			try
			{
                LocalizationMapper localizationMapper = InjectionBinder.GetInstance<LocalizationMapper>();
                CardDataProvider cardDataProvider = InjectionBinder.GetInstance<CardDataProvider>();
                List<CardData> allCards = new List<CardData>();
                // allCards only gains entries through GetAllCards, which receives the list as its
                // argument.
                cardDataProvider.GetAllCards(allCards);
                foreach (CardData cardData in allCards)
                {
                    responseMessage.ResponseMessage.CardList.Add(new AutomationCardInfo(cardData.Id, cardData, localizationMapper));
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
        /// <summary>
        /// Returns null only for a null container, which HandleRequest never passes.
        /// </summary>
        private IDictionary<string, object> ConvertResponse(AutomationGetCardListResponseContainer responseMessage)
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
