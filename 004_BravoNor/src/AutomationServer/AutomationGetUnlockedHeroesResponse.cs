/*
 * Holds the unlocked-heroes response in a container for serialization; the constructor stamps the
 * request type name, and HeroList stays null unless a recognised faction was queried.
 */
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public class AutomationGetUnlockedHeroesResponseContainer
    {
        public AutomationGetUnlockedHeroesResponse ResponseMessage;
        public AutomationGetUnlockedHeroesResponseContainer(AutomationGetUnlockedHeroesResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationGetUnlockedHeroesResponse
    {
        public string ResquestType;
        public string Result;
        public IList<string> HeroList;
        public string ResultMessage = string.Empty;

        public AutomationGetUnlockedHeroesResponse()
        {
            ResquestType = AutomationRequestType.GetUnlockedHeroes.ToString();
        }
    }
}
