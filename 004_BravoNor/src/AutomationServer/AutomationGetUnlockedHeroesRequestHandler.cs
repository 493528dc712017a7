/*
 * Returns the unlocked hero list for the requested faction as a JSON-ready dictionary.
 * HandleRequest resolves UnlockedHeroesSelector, maps request.Faction to a faction type, and
 * reports Pass when a list comes back and Fail otherwise. Any exception is reported as Fail with
 * its message.
 */
using BravoNor.Core.Data;
using System;
using System.Collections.Generic;
using BravoNor.HeroSelect;
using strange.extensions.injector.api;
using strange.framework.api;
using BravoNor.Engine;

namespace BravoNor.AutomationServer
{
    public class AutomationGetUnlockedHeroesRequestHandler
    {
        private readonly IInjectionBinder InjectionBinder;


        public AutomationGetUnlockedHeroesRequestHandler(IInjectionBinder injectionBinder)
        {
            InjectionBinder = injectionBinder;
        }

        public IDictionary<string, object> HandleRequest(AutomationGetUnlockedHeroesRequest request)
        {
            AutomationGetUnlockedHeroesResponseContainer container = new AutomationGetUnlockedHeroesResponseContainer(new AutomationGetUnlockedHeroesResponse());
            try
            {
                // The selector is resolved on each request inside the try, so a resolution failure
                // also becomes a Fail response.
                UnlockedHeroesSelector progressionUtility = InjectionBinder.GetInstance<UnlockedHeroesSelector>();

                // Faction matching ignores letter case; a null Faction throws on ToLower and lands
                // in the catch.
                if (request.Faction.ToLower() == "plants")
                {
                    container.ResponseMessage.HeroList = progressionUtility.GetUnlockedHeroes(FactionType.Plants);
                }
                else if (request.Faction.ToLower() == "zombies")
                {
                    container.ResponseMessage.HeroList = progressionUtility.GetUnlockedHeroes(FactionType.Zombies);
                }
                

                // A faction other than plants or zombies leaves HeroList null and reports Fail, as
                // does a null list returned by the selector.
                if (container.ResponseMessage.HeroList != null)
                {
                    container.ResponseMessage.Result = "Pass";
                }
                else
                {
                    container.ResponseMessage.Result = "Fail";
                    container.ResponseMessage.ResultMessage = "Unable to get hero data";
                }
            }
            catch (Exception e)
            {
                container.ResponseMessage.Result = "Fail";
                container.ResponseMessage.ResultMessage = e.Message;
            }

            return ConvertResponse(container);
        }

        private IDictionary<string, object> ConvertResponse(AutomationGetUnlockedHeroesResponseContainer responseMessage)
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
